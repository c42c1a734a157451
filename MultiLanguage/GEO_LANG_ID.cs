namespace MultiLanguage
{
	/// <summary>
	/// Languages known to CMultiLanguage4. SetCurLangID accepts lang_en..lang_fi only, so
	/// lang_kor stays last.
	/// </summary>
	public enum GEO_LANG_ID
	{
		lang_en,
		lang_chs,
		lang_cht,
		lang_fra,
		lang_deu,
		lang_jpn,
		lang_plk,
		lang_ptb,
		lang_rus,
		lang_esp,
		lang_arb,
		lang_heb,
		lang_hun,
		lang_ita,
		lang_czh,
		lang_dan,
		lang_tai,
		lang_nld,
		lang_yug,
		lang_prs,
		lang_lt,
		lang_id,
		lang_no,
		lang_sk,
		lang_sl,
		lang_el,
		lang_hi,
		lang_tr,
		lang_bg,
		lang_ro,
		lang_sv,
		lang_fi,
		lang_kor
	}
}
