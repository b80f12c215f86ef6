/*
 * A scanned product keyed by barcode, with one flag per recycling outcome and photo paths joined
 * with "; " in one string.
 */
namespace ScanDemo.Models
{
    public class Product
    {
        public string Barcode { get; set; }
        public string Title { get; set; }
        public bool RecycleAll { get; set; }
        public bool TrayOnly { get; set; }
        public bool LidCapOnly { get; set; }
        public bool BottleCartonOnly { get; set; }
        public bool NonRecyclable { get; set; }
        public bool Unknown { get; set; }
        public string Photos { get; set; }
    }
}
