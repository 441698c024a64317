/*
 * Checks that EnumHelper gives each enum value's description text, both singly and in the
 * key/value list, whose first entry is ItemActions.MoveBin.
 */
using System;
using System.Collections.Generic;
using CalteZo.AllOrdersMobile.Classes;
using Xunit;

namespace CalteZoAllOrdersMobile.Tests
{
    public class EnumHelperTests
    {
        [Fact]
        public void ItemActionsListShowsTheirDescriptions()
        {
            Assert.Equal("Trans Partially To Loc", EnumHelper.GetDescription(ItemActions.TransferPartiallyToLocation));
            var list = EnumHelper.ToList(typeof(ItemActions));
            // ToList returns its entries as objects, so each must be cast back to
            // KeyValuePair<Enum, string>.
            var first = (KeyValuePair<Enum, string>)list[0];
            Assert.Equal(ItemActions.MoveBin, first.Key);
            Assert.Equal("Move To Bin", first.Value);
            Assert.Equal("Receive", EnumHelper.GetDescription(CalteZo.AllOrdersMobile.Classes.Action.Receive));
        }
    }
}
