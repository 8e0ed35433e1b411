/*
 * Customer master row: a numeric No paired with a Customer name.
 */
namespace OrderSheetSystem.model
{
    class CustomerMaster
    {
        public int No { get; set; }
        public string? Customer { get; set; }
    }
}
