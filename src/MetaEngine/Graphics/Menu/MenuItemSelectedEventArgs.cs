/*
 * Event data naming the chosen menu item and an ID string; the one-argument form reads the ID from
 * the item's GetItemID once, when the event data is built.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace MetaEngine.Graphics.Menu
{
    public class MenuItemSelectedEventArgs : EventArgs
    {
        public IMenuItem Item { get; protected set; }
        public string ItemID { get; protected set; }

        public MenuItemSelectedEventArgs(IMenuItem item, string itemID)
        {
            Item = item;
            ItemID = itemID;
        }

        public MenuItemSelectedEventArgs(IMenuItem item)
            : this(item, item.GetItemID()) { }
    }
}
