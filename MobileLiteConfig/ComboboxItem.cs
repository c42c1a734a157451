namespace MobileLiteConfig {
    /// <summary>
    /// An entry of the interface list: shows Text, "adapter(ip)", and keeps the adapter's IPv4
    /// address and MAC for saving.
    /// </summary>
    public class ComboboxItem {
        public string Text { get; set; }
        public object Value { get; set; }
        public string mac { get; set; }

        public override string ToString() {
            return Text;
        }
    }
}
