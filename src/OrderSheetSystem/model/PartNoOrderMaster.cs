/*
 * Part number master row: a numeric No with PartNoOrder text.
 */
namespace OrderSheetSystem.model
{
    class PartNoOrderMaster
    {
        public int No { get; set; }
        public string? PartNoOrder { get; set; }
    }
}
