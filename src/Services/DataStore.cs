using System.Collections.Generic;
using ScanDemo.Models;

namespace ScanDemo.Services
{
    // The app's data, kept in memory while it runs.
    public class DataStore
    {
        public List<Item> Items { get; } = new List<Item>();
        public Dictionary<string, Product> Products { get; } = new Dictionary<string, Product>();
    }
}
