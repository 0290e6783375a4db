namespace Cash.Model.PCModel
{
    /// <summary>
    /// A pre-authorisation's detail (PC_PreAuthdetailQuery_One) as the trade record the receipt printer reads: the fields
    /// of the same name, the order amount as total_fee, and order_type "3" (pre-authorisation).
    /// </summary>
    public static class PreToFlowingWater
    {
        public static FlowingWaterDetail Data(SinglePreQueryModel model)
        {
            var detail = new FlowingWaterDetail();
            DetailsPreStream pre = model?.Singel_detail;
            if (pre == null) return detail;
            foreach (var from in typeof(DetailsPreStream).GetProperties())
            {
                var to = typeof(FlowingWaterDetail).GetProperty(from.Name);
                if (to != null && to.CanWrite && to.PropertyType == from.PropertyType) to.SetValue(detail, from.GetValue(pre));
            }
            detail.out_trade_no = pre.trade_no;
            detail.total_fee = pre.order_amount;
            detail.order_type = "3";
            return detail;
        }
    }
}
