/*
 * Drives the order sheet form through its internal control fields as a user would. Show raises
 * Load, which fills the combo boxes; the Add helper types a line and clicks Add; Print writes
 * OrderSheet.html beside the test binaries. One test reads back the printed file, and the other
 * checks that refused input leaves the grid empty and puts the reason in the status label.
 */
using System.Text.RegularExpressions;

namespace OrderSheetSystem.Tests
{
    public class FrmOrderSheetTests
    {
        static void Add(FrmOrderSheet form, string orderCustomerNo, string qty)
        {
            form.txtOrderCustomerNo.Text = orderCustomerNo;
            form.txtQty.Text = qty;
            form.btnAdd.PerformClick();
        }

        [Fact]
        public void AddedLinesArePrintedIntoOneHtmlFile()
        {
            string output = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OrderSheet.html");
            // Deleting the file first keeps one left by an earlier run from satisfying the html
            // assertions.
            File.Delete(output);
            using (FrmOrderSheet form = new FrmOrderSheet())
            {
                form.Show();
                Assert.Equal(new[] { 3, 3, 3 }, new[] { form.cboCustomer.Items.Count, form.cboGateway.Items.Count, form.cboPartNoOrder.Items.Count });
                // The html assertions further down expect the names of these selected entries, so
                // changing either index changes what they must find.
                form.cboGateway.SelectedIndex = 1;
                form.cboCustomer.SelectedIndex = 2;
                Add(form, "ORD-1", "120");
                Add(form, "ORD-2", "35");
                Assert.Equal(2, form.dgvOrderSheet.Rows.Count);

                // After printing, the status label holds the full path of the written file.
                form.btnPrint.PerformClick();
                Assert.Equal(output, form.lblStatus.Text);
            }

            string html = File.ReadAllText(output);
            Assert.Contains("<td>ORD-1</td>", html);
            Assert.Contains("<td>ORD-2</td>", html);
            Assert.Contains("<td>35</td>", html);
            Assert.Contains("<td>Thai Electric Works</td>", html);
            Assert.Contains("<td>Bangkok Port (BKK)</td>", html);
            Assert.Contains("<td>" + DateTime.Now.ToString("dd/MM/yyyy") + "</td>", html);
            Assert.Contains("Siam Precision Parts Co., Ltd.", html);
            Assert.Equal(2, Regex.Matches(html, "data:image/png;base64,iVBORw0KGgo").Count);
            // No "${" may survive, so every placeholder in the printed template must have been
            // replaced.
            Assert.DoesNotContain("${", html);
        }

        [Fact]
        public void RefusedInputAddsNothingAndSaysWhy()
        {
            using (FrmOrderSheet form = new FrmOrderSheet())
            {
                form.Show();
                // A single space counts as no order number, so whitespace-only input is refused
                // just like empty input.
                Add(form, " ", "10");
                Assert.Equal("Please enter the order customer no.", form.lblStatus.Text);
                Add(form, "ORD-1", "ten");
                Assert.Equal("Qty must be a number.", form.lblStatus.Text);
                Assert.Equal(0, form.dgvOrderSheet.Rows.Count);

                form.btnPrint.PerformClick();
                Assert.Equal("No order lines to print.", form.lblStatus.Text);
            }
        }
    }
}
