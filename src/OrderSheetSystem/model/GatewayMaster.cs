/*
 * Gateway master row: a numeric No with Gateway and Code text.
 */
namespace OrderSheetSystem.model
{
    class GatewayMaster
    {
        public int No { get; set; }
        public string? Gateway { get; set; }
        public string? Code { get; set; }
    }
}
