/*
 * Loads three comma-separated master files into lists when the form opens and binds them to the
 * customer, gateway and part combo boxes. Order lines typed by the user collect in a binding list
 * shown in the grid. On print, each line is turned into a page through the template named in
 * OrderSheetSystem.ini, and all pages go into one output file. Add and Print cast the combo
 * selections back to master objects, so the load must have run first.
 */
using System.ComponentModel;
using System.Text;
using lib;
using OrderSheetSystem.lib;
using OrderSheetSystem.model;

namespace OrderSheetSystem
{
    public partial class FrmOrderSheet : Form
    {
        string baseDir = AppDomain.CurrentDomain.BaseDirectory;
        List<CustomerMaster> customerMasters = new List<CustomerMaster>();
        List<GatewayMaster> gatewayMasters = new List<GatewayMaster>();
        List<PartNoOrderMaster> partNoOrderMasters = new List<PartNoOrderMaster>();
        /// <summary>
        /// A BindingList lets the grid show each added line without binding it again.
        /// </summary>
        BindingList<OrderSheet> orderSheets = new BindingList<OrderSheet>();

        public FrmOrderSheet()
        {
            InitializeComponent();
        }

        private void FrmOrderSheet_Load(object? sender, EventArgs e)
        {
            foreach (string[] s in ReadMaster("CustomerMaster.csv"))
            {
                // int.Parse throws on a first field that is not a whole number, and s[1] throws on
                // a line with only one field, so one bad master line stops the whole load.
                customerMasters.Add(new CustomerMaster { No = int.Parse(s[0]), Customer = s[1] });
            }
            foreach (string[] s in ReadMaster("GatewayMaster.csv"))
            {
                gatewayMasters.Add(new GatewayMaster { No = int.Parse(s[0]), Gateway = s[1], Code = s[2] });
            }
            foreach (string[] s in ReadMaster("PartNoOrderMaster.csv"))
            {
                partNoOrderMasters.Add(new PartNoOrderMaster { No = int.Parse(s[0]), PartNoOrder = s[1] });
            }

            cboCustomer.DisplayMember = "Customer";
            // With the master objects as items, SelectedItem is the object itself, which
            // btnAdd_Click and btnPrint_Click cast back.
            cboCustomer.DataSource = customerMasters;
            cboGateway.DisplayMember = "Gateway";
            cboGateway.DataSource = gatewayMasters;
            cboPartNoOrder.DisplayMember = "PartNoOrder";
            cboPartNoOrder.DataSource = partNoOrderMasters;
            dgvOrderSheet.DataSource = orderSheets;
        }

        /* lines of master/<fileName> after its header, split on commas */
        private IEnumerable<string[]> ReadMaster(string fileName)
        {
            // File.ReadAllLines runs as soon as ReadMaster is called. Skip(1) drops the header,
            // blank lines are left out, and fields are trimmed, so "1, Acme" gives ["1", "Acme"].
            // There is no quoting, so a comma inside a value splits it.
            return File.ReadAllLines(Path.Combine(baseDir, "master", fileName)).Skip(1)
                .Where(line => line.Trim() != string.Empty)
                .Select(line => line.Split(',').Select(s => s.Trim()).ToArray());
        }

        private void btnAdd_Click(object? sender, EventArgs e)
        {
            if (txtOrderCustomerNo.Text.Trim() == string.Empty)
            {
                lblStatus.Text = "Please enter the order customer no.";
                return;
            }
            // Qty is only checked to parse as a decimal in the current culture; the trimmed text
            // is what gets stored, so "12.5" is kept as written.
            if (!decimal.TryParse(txtQty.Text.Trim(), out _))
            {
                lblStatus.Text = "Qty must be a number.";
                return;
            }

            orderSheets.Add(new OrderSheet
            {
                OrderCustomerNo = txtOrderCustomerNo.Text.Trim(),
                PartNoOrder = ((PartNoOrderMaster)cboPartNoOrder.SelectedItem).PartNoOrder,
                Qty = txtQty.Text.Trim(),
                Customer = ((CustomerMaster)cboCustomer.SelectedItem).Customer
            });
            lblStatus.Text = string.Format("{0} line(s)", orderSheets.Count);
        }

        private void btnPrint_Click(object? sender, EventArgs e)
        {
            if (orderSheets.Count == 0)
            {
                lblStatus.Text = "No order lines to print.";
                return;
            }

            IniFile ini = new IniFile(Path.Combine(baseDir, "OrderSheetSystem.ini"));
            // Only the first character of the setting is used; a missing Delimiter key gives an
            // empty string, and [0] then throws IndexOutOfRangeException.
            char delimiter = ini.Read("Delimiter", "Print")[0];
            string template = File.ReadAllText(Path.Combine(baseDir, ini.Read("Template", "Print")));
            GatewayMaster gateway = (GatewayMaster)cboGateway.SelectedItem;
            // One TextProcessing object serves every line: ParseInput loads a line's fields into
            // it just before ReplaceVariables renders that line's page.
            TextProcessing tp = new TextProcessing(ini.Read("Format", "Print"), delimiter);
            StringBuilder pages = new StringBuilder();
            foreach (OrderSheet order in orderSheets)
            {
                // Fields go in a fixed order: order customer no, part, qty, customer, gateway
                // name, gateway code and today as yyyyMMdd. A value that contains the delimiter
                // adds an extra field.
                tp.ParseInput(string.Join(delimiter.ToString(), order.OrderCustomerNo, order.PartNoOrder, order.Qty, order.Customer,
                    gateway.Gateway, gateway.Code, DateTime.Now.ToString("yyyyMMdd")), delimiter);
                // Pages are appended back to back with no separator.
                pages.Append(TextProcessing.ReplaceVariables(tp, template, ini));
            }

            string output = Path.Combine(baseDir, ini.Read("Output", "Print"));
            // WriteAllText replaces whatever the output file held before the print.
            File.WriteAllText(output, pages.ToString());
            lblStatus.Text = output;
        }
    }
}
