namespace OrderSheetSystem
{
    /* what .NET 6 and later generate for a Forms program, written for net48 */
    internal static class ApplicationConfiguration
    {
        public static void Initialize()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
        }
    }
}
