/*
 * Order-number rules grouped by channel; each OrderRule holds a channel name, a channel type and
 * its rule text.
 */
using System.Collections.Generic;

namespace Cash.Model.MatchRule
{
    public class OrderMatchRule
    {
        public List<OrderRule> OrderRules { get; set; }
    }

    public class OrderRule
    {
        public string ChannelName { get; set; }
        public string ChannelType { get; set; }
        public string Rules { get; set; }
    }

}
