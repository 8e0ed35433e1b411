/*
 * One order sheet line holding OrderCustomerNo, PartNoOrder, Qty and Customer, all as nullable
 * strings.
 */
namespace OrderSheetSystem.model
{
    class OrderSheet
    {
        public string? OrderCustomerNo { get; set; }
        public string? PartNoOrder { get; set; }
        public string? Qty { get; set; }
        public string? Customer { get; set; }
    }
}
