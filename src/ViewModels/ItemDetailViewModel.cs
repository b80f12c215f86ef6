/*
 * Wraps one item for the detail page, titled by its text; a null item throws.
 */
using ScanDemo.Models;

namespace ScanDemo.ViewModels
{
    public class ItemDetailViewModel : BaseViewModel
    {
        public Item Item { get; }

        public ItemDetailViewModel(Item item)
        {
            Title = item.Text;
            Item = item;
        }
    }
}
