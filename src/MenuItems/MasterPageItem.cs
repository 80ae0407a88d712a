/*
 * Pairs a display title with a Type, for menu entries.
 */
using System;

namespace NavigationMasterDetail.MenuItems
{
    public class MasterPageItem
    {
        public string Title { get; set; }
        public Type TargetType { get; set; }
    }
}
