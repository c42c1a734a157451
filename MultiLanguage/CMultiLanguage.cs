/*
 * Provides localized UI strings from an XML resource file, plus a display font for the chosen
 * language. The constructor reads the Windows system default language ID and maps it to a
 * GEO_LANG_ID. OpenXML must succeed before lookups return anything. GetStringFromXML then finds
 * the first element named by a string ID and reads its child for the current language code,
 * falling back to the EN child. Results are memoized per ID, and the cache is cleared whenever
 * SetCurLangID accepts a new language.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Drawing;
using System.Runtime.InteropServices;

//
// CMultiLanguage Multi-language dispatch class
//

namespace MultiLanguage
{
public class CMultiLanguage4 : IDisposable
{
	/// <summary>
	/// Windows sublanguage values for Chinese, compared against the upper bits of the system LANGID
	/// in GetOSLangID.
	/// </summary>
	private const ushort SUBLANG_CHINESE_TRADITIONAL = 0x01;
	private const ushort SUBLANG_CHINESE_SIMPLIFIED = 0x02;
	private const ushort SUBLANG_CHINESE_HONGKONG = 0x03;
	private const ushort SUBLANG_CHINESE_SINGAPORE = 0x04;

	private GEO_LANG_ID m_nCurLangID;
	private bool bOpenOK;
	private XmlDocument pXMLDom;
	private Font NewFont;
	/// <summary>
	/// Memo of string ID to resolved text for the current language; misses are stored as "" so they
	/// are not searched again.
	/// </summary>
	private Dictionary<string, string> m_xmlCache;

	[DllImport("kernel32.dll")]
	private static extern ushort GetSystemDefaultLangID();

	public CMultiLanguage4()
	{
		// The cache must exist before SetCurLangID runs, because that method clears it.
		m_xmlCache = new Dictionary<string, string>();
		SetCurLangID(GetOSLangID());
	}

	private void ReleaseDocument()
	{
		// The document is disposed only when it implements IDisposable; otherwise nothing is
		// released here.
		IDisposable disposable = pXMLDom as IDisposable;
		if(disposable != null)
		{
			disposable.Dispose();
		}
	}
	
	public Font GetFont()
	{
		return NewFont;
	}
	
	public string GetStringFromXML(string StringID)
	{
		XmlNodeList pList;
		string sString = "";
		string strLangCode = null;
		pList = null;
		XmlElement pEle;
		XmlNodeList pLangList;
		pLangList = null;
		XmlElement pLangElement;
		XmlElement pEnElement;
		pEnElement = null;
		pLangElement = null;
		
		//XML document did not open
		if(bOpenOK == false)
		{
			// Before a successful OpenXML every lookup yields "" and nothing is cached.
			return "";
		}

		//老方法优化
		if (m_xmlCache.ContainsKey(StringID)) {
			// Cached entries, including empty ones, are returned without touching the document
			// until the language changes.
			return m_xmlCache[StringID];
		}

		
		//find TranLangCode
		strLangCode = TranLangCode(m_nCurLangID);
		
		//Find the specified nodes
		pLangList = pXMLDom.GetElementsByTagName(StringID);
		if(pLangList.Count == 0)
		{
			m_xmlCache[StringID] = "";
			return "";
		}
		
		//Find the specified language node
		pEle = (XmlElement)(pLangList.Item(0));
		// Searches descendants of the ID element, so a matching tag nested deeper also counts; the
		// first match wins.
		pList = pEle.GetElementsByTagName(strLangCode);
		
		
		// Example: the current language is lang_chs, so the code is "SC". If the element has no SC
		// child but <EN>OK</EN>, "OK" is returned and cached.
		if(pList.Count == 0)//没用查找到
		{
			//En(默认)
			pList = pEle.GetElementsByTagName("EN");
			if(pList.Count == 0)
			{
				sString = "";
				m_xmlCache[StringID] = "";
			}
			else
			{
				pEnElement = (XmlElement)(pList.Item(0));
				m_xmlCache[StringID] = pEnElement.InnerText;
				sString = pEnElement.InnerText;
			}
			
			return sString;
		}
		
		
		pLangElement = (XmlElement)(pList.Item(0));
		// A language node with empty text is treated like a missing one and falls back to EN.
		// Whitespace-only text is not empty and is returned as is.
		if(pLangElement.InnerText == "")
		{
			//En(default)
			pList = pEle.GetElementsByTagName("EN");
			if(pList.Count == 0)
			{
				m_xmlCache[StringID] = "";
				sString = "";
			}
			else
			{
				pEnElement = (XmlElement)(pList.Item(0));
				m_xmlCache[StringID] = pEnElement.InnerText;
				sString = pEnElement.InnerText;
						
			}
			
		}
		else
		{
			m_xmlCache[StringID] = pLangElement.InnerText;
			sString = pLangElement.InnerText;
		}
		return sString;
	}
	/// <summary>
	/// Maps a language ID to the tag name used in the XML file; unlisted IDs and lang_kor resolve
	/// to "EN".
	/// </summary>
	public string TranLangCode(GEO_LANG_ID nLangID)
	{
		string pLangCode = null;
		pLangCode = "EN";
		switch(nLangID)
		{
		//English
		case GEO_LANG_ID.lang_en:
			pLangCode = "EN";
			break;
		
			//Simplified Chinese
		case GEO_LANG_ID.lang_chs:
			pLangCode = "SC";
			break;
		
			//Traditional Chinese
		case GEO_LANG_ID.lang_cht:
			pLangCode = "TC";
			break;
		
			//French
		case GEO_LANG_ID.lang_fra:
			pLangCode = "FRA";
			break;
		
			//German
		case GEO_LANG_ID.lang_deu:
			pLangCode = "GEM";
			break;
		
			//Japanese
		case GEO_LANG_ID.lang_jpn:
			pLangCode = "JPN";
			break;
		
			//Polish
		case GEO_LANG_ID.lang_plk:
			pLangCode = "POL";
			break;
		
			//Portuguese
		case GEO_LANG_ID.lang_ptb:
			pLangCode = "PTU";
			break;
			
		
			//Russian
		case GEO_LANG_ID.lang_rus:
			pLangCode = "RUS";
			break;
		
			//Spanish
		case GEO_LANG_ID.lang_esp:
			pLangCode = "SPN";
			break;
		
			//Arabic
		case GEO_LANG_ID.lang_arb:
			pLangCode = "ARB";
			break;
			
		
			//Hebrew
		case GEO_LANG_ID.lang_heb:
			pLangCode = "HEB";
			break;
			
		
			//Hungarian
		case GEO_LANG_ID.lang_hun:
			pLangCode = "HUN";
			break;
		
			//Italian
		case GEO_LANG_ID.lang_ita:
			pLangCode = "ITA";
			break;
			
		
			//Czech
		case GEO_LANG_ID.lang_czh:
			pLangCode = "CZH";
			break;
			
		
			//Danish
		case GEO_LANG_ID.lang_dan:
			pLangCode = "DAN";
			break;
			
		
			//Thai
		case GEO_LANG_ID.lang_tai:
			pLangCode = "TAI";
			break;
			
		
			//Nederlands
		case GEO_LANG_ID.lang_nld:
			pLangCode = "NLD";
			break;
			
		
			//Yugoslav
		case GEO_LANG_ID.lang_yug:
			pLangCode = "SRL";
			break;
			
		
			//Persian
		case GEO_LANG_ID.lang_prs:
			pLangCode = "PRS";
			break;
			
		
			//Lithuanian
		case GEO_LANG_ID.lang_lt:
			pLangCode = "LT";
			break;
			
		
			//Indonsian
		case GEO_LANG_ID.lang_id:
			pLangCode = "ID";
			break;
			
		
			//Norwegian
		case GEO_LANG_ID.lang_no:
			pLangCode = "NO";
			break;
			
		
			//Slovak
		case GEO_LANG_ID.lang_sk:
			pLangCode = "SK";
			break;
			
		
			//Slovene
		case GEO_LANG_ID.lang_sl:
			pLangCode = "SL";
			break;
			
		
			//Greek
		case GEO_LANG_ID.lang_el:
			pLangCode = "EL";
			break;
			
		
			//Hindi
		case GEO_LANG_ID.lang_hi:
			pLangCode = "HI";
			break;
			
		
			//Turkish
		case GEO_LANG_ID.lang_tr:
			pLangCode = "TR";
			break;
			
		
			//Bulgarian
		case GEO_LANG_ID.lang_bg:
			pLangCode = "BG";
			break;
			
		
			//Romanian
		case GEO_LANG_ID.lang_ro:
			pLangCode = "RO";
			break;
			
		
			//Swedish
		case GEO_LANG_ID.lang_sv:
			pLangCode = "SV";
			break;
			
		
			//Finnish
		case GEO_LANG_ID.lang_fi:
			pLangCode = "FI";
			break;
			
			//Korea
		case GEO_LANG_ID.lang_kor:
		default:
			pLangCode = "EN";
			break;
		}

		return pLangCode;
	}
	
	public bool OpenXML(string FileName)
	{
		// Once a file has loaded, later calls return true without loading the new FileName.
		if(bOpenOK)
		{
			return true;
		}

		pXMLDom = new XmlDocument();
		// With no resolver, external entities and DTDs referenced by the file are not fetched
		// while loading.
		pXMLDom.XmlResolver = null;

		try
		{
			pXMLDom.Load(FileName);
		}
		catch(XmlException)
		{
			bOpenOK = false;
			return false;
		}
		catch(Exception)
		{
			bOpenOK = false;
			return false;
		}
		bOpenOK = true;
		return true;
	}
	
	public bool SetCurLangID(GEO_LANG_ID nLangID)
	{
		// IDs outside the enum range from lang_en to lang_fi are ignored, yet the method still
		// returns true. The check depends on the enum's declaration order.
		if(nLangID >= GEO_LANG_ID.lang_en && nLangID <= GEO_LANG_ID.lang_fi)
		{
			m_nCurLangID = nLangID;
			m_xmlCache.Clear();
			// SetFont only creates a font when none exists, so the font from the first accepted
			// language is kept after later switches.
			SetFont(nLangID);
		}
		return true;
	}
	
	/// <summary>
	/// Maps the system default language to a GEO_LANG_ID, defaulting to lang_en for anything
	/// unlisted.
	/// </summary>
	public GEO_LANG_ID GetOSLangID() 
	{
		GEO_LANG_ID nLangID;
		UInt16 nLang;
		UInt16 nMain, nSub;
		nLang = GetSystemDefaultLangID();
		// A Windows LANGID keeps the primary language in its low 10 bits and the sublanguage in
		// the upper 6. For example, 0x0804 gives main 0x04 and sub 0x02, which is lang_chs.
		nMain = (UInt16)(nLang & 0x3FF);
		nSub = (UInt16)((nLang >> 10));
		switch(nMain)
		{
		case 0x1:	//Arabic
			nLangID = GEO_LANG_ID.lang_arb;
			break;
		
		case 0x02://Bulgarian
			nLangID = GEO_LANG_ID.lang_bg;
			break;
		case 0x4://Chinese
			{
				// Example: 0x0404 gives sub 0x01, which is traditional. Chinese sublanguages other
				// than these four become English.
				switch(nSub)
				{
				case SUBLANG_CHINESE_SIMPLIFIED:	//CN
				case SUBLANG_CHINESE_SINGAPORE:		//SG
					nLangID = GEO_LANG_ID.lang_chs;
					break;
					
				case SUBLANG_CHINESE_TRADITIONAL:	//TW
				case SUBLANG_CHINESE_HONGKONG: //HK
					nLangID = GEO_LANG_ID.lang_cht;
					break;
					
				default:	//auto set English
					nLangID = GEO_LANG_ID.lang_en;
					break;
				}
			}
			break;
		
		case 0x5://Czech
			nLangID = GEO_LANG_ID.lang_czh;
			break;
		
		case 0x6://Danish
			nLangID = GEO_LANG_ID.lang_dan;
			break;
		
		case 0x7://German
			nLangID = GEO_LANG_ID.lang_deu;
			break;

		case 0x8:	//Greek
			nLangID = GEO_LANG_ID.lang_el;
			break;
		
		case 0x9:	//English
			nLangID = GEO_LANG_ID.lang_en;
			break;
		
	    case 0x0B:	//Finnish
			nLangID = GEO_LANG_ID.lang_fi;
			break;
		
		case 0x0C:	//French
			nLangID = GEO_LANG_ID.lang_fra;
			break;
		
		case 0x0D:	//Hebrew
			nLangID = GEO_LANG_ID.lang_heb;
			break;
		
		case 0x0E:	//Hungarian
			nLangID = GEO_LANG_ID.lang_hun;
			break;
		
		case 0x010:	//Italian
			nLangID = GEO_LANG_ID.lang_ita;
			break;
		
		case 0x011: //Japanese
			nLangID = GEO_LANG_ID.lang_jpn;
			break;
		
		case 0x012:	//Korean
			nLangID = GEO_LANG_ID.lang_kor;
			break;
		
		case 0x013:	//Dutch
			nLangID = GEO_LANG_ID.lang_nld;
			break;
		
		case 0x015: //Polish
			nLangID = GEO_LANG_ID.lang_plk;
			break;
		
		case 0x016:	//Portuguese
			nLangID = GEO_LANG_ID.lang_ptb;
			break;
		
		case 0x018:	//Roman
			nLangID = GEO_LANG_ID.lang_ro;
			break;
			
		case 0x019:	//Russian
			nLangID = GEO_LANG_ID.lang_rus;
			break;
		
		case 0x01A:	//S-Croatian
			nLangID = GEO_LANG_ID.lang_yug;
			break;
		
		case 0x1B:	//Slovak
			nLangID = GEO_LANG_ID.lang_sk;
			break;
		
		case 0x24:	//Slovenian
			nLangID = GEO_LANG_ID.lang_sl;
			break;
			
		case 0x0A:	//Spanish
			nLangID = GEO_LANG_ID.lang_esp;
			break;
		
		case 0x1D:	//Swedish
			nLangID = GEO_LANG_ID.lang_sv;
			break;
		
		case 0x1E:	//Thai
			nLangID = GEO_LANG_ID.lang_tai;
			break;
		
		case 0x1F:	//Turkish
			nLangID = GEO_LANG_ID.lang_tr;
			break;
		
		case 0x21:	//Indonesian
			nLangID = GEO_LANG_ID.lang_id;
			break;
		
		case 0x27:	//Lithuanian
			nLangID = GEO_LANG_ID.lang_lt;
			break;
		
		case 0x29:	//Farsi
			nLangID = GEO_LANG_ID.lang_prs;
			break;
		
		case 0x39:	//Hindi
			nLangID = GEO_LANG_ID.lang_hi;
			break;
		
		case 0x22:	//Urdu
		case 0x03:	//Barniece
		case 0x23:	//Byelorus
		case 0x28:	//Estonian
		case 0x2A:	//Farvese
		case 0x25:	//Farsi
		case 0x2F:	//FYRO Macedonian
		case 0x2d:	//Bask
		case 0x38:	//Faken
		case 0x37:	//Georgian
		case 32:	//Indonsian
		case 0x35:	//Indonesian
		case 0x14:	//Lichtenstein
		case 0x34:	//Mongolian
		case 0x31:	//Rhaeth
		case 0x17:	//Rhaeto
		case 0x3B:	//Sami
		case 0x36:	//Southern Sotho
		case 0x26:	//Latvian
		case 0x33:	//Venda
		case 0x30:	//Xhosa
		case 0x0f:	//Icelandic
			// These languages have no translation in the mapping and resolve to English, the same
			// as the default branch.
			nLangID = GEO_LANG_ID.lang_en;
			break;

		default:
			nLangID = GEO_LANG_ID.lang_en;
			break;
		}
		return nLangID;
	}

	public GEO_LANG_ID GetCurLangID()
	{
		return m_nCurLangID;
	}

	/// <summary>
	/// Returns the child nodes of the first element named StringID, or null when no file is open or
	/// nothing matches. The list can include text or comment nodes as well as language elements.
	/// </summary>
	public XmlNodeList GetAllLangNode(string StringID)
	{
		XmlNodeList pList = null;
		XmlNodeList pLangList;
		pLangList = null;
		XmlElement pLangElement;
		
		//XML document did not open
		if(bOpenOK == false)
		{
			return null;
		}
		
		pLangList = pXMLDom.GetElementsByTagName(StringID);
		if(pLangList == null || pLangList.Count == 0)
		{
			return null;
		}
		
		pLangElement = (XmlElement)(pLangList.Item(0));
		pList = pLangElement.ChildNodes;
		return pList;
	}
	
	private void SetFont(GEO_LANG_ID nLangID)
	{
		//uncreat a font
		if(NewFont == null)
		{
			// Point size 9 for every language; the last constructor argument is the GDI character
			// set.
			switch(nLangID)
			{
			case GEO_LANG_ID.lang_chs:
				NewFont = new Font("冼极",9,FontStyle.Regular,GraphicsUnit.Point, 134);
				break;
			
			case GEO_LANG_ID.lang_cht:
				NewFont = new Font("新細明體",9,FontStyle.Regular,GraphicsUnit.Point, 1);
				break;
			
			case GEO_LANG_ID.lang_jpn:
				NewFont = new Font("MS UI Gothic",9,FontStyle.Regular,GraphicsUnit.Point,128);
				break;
			
			case GEO_LANG_ID.lang_tai:
				NewFont = new Font("Tahoma",9,FontStyle.Regular,GraphicsUnit.Point, 1);
				break;
			
			case GEO_LANG_ID.lang_deu:
			case GEO_LANG_ID.lang_fra:
			case GEO_LANG_ID.lang_esp:
			case GEO_LANG_ID.lang_en:
			default:
				NewFont = new Font("Arial",9,FontStyle.Regular,GraphicsUnit.Point,1);
				break;
			}
		}
	}

	/// <summary>
	/// Only the managed path does work: it releases the document and the font when called with
	/// true.
	/// </summary>
	protected virtual void Dispose(bool disposing)
	{
		if(disposing)
		{
			ReleaseDocument();
			if(NewFont != null)
			{
				NewFont.Dispose();
			}
		}
	}

	public void Dispose()
	{
		Dispose(true);
		// Cleanup is already done, so the runtime is told not to finalize this object.
		GC.SuppressFinalize(this);
	}
}
}
