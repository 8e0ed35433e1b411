/*
 * Exercises template substitution. TextProcessing is built from a '|'-separated list of variable
 * names, each with an optional type and format, and ParseInput fills those variables from a
 * matching '|'-separated line. ReplaceVariables then swaps each ${...} in a template for its
 * value, which can mean reformatting a date, reading an ini key or rendering a QR PNG. xUnit
 * builds a new instance for each test, so the tp field never carries values from one test to
 * another.
 */
using System.Drawing.Imaging;
using lib;
using OrderSheetSystem.lib;
using QRCoder;

namespace OrderSheetSystem.Tests
{
    public class TextProcessingTests
    {
        readonly TextProcessing tp = new TextProcessing("No|Qty:decimal|Date:datetime(yyyyMMdd)", '|');

        [Fact]
        public void ParseInputFillsTheVariablesInOrder()
        {
            Dictionary<string, VarObject> vars = tp.ParseInput(" ORD-1 |12.5|20261211", '|');
            // Input values are trimmed, and 20261211 read with yyyyMMdd comes out as 11/12/2026
            // under dd/MM/yyyy.
            Assert.Equal(new[] { "No, , , ORD-1", "Qty, decimal, , 12.5", "Date, datetime, yyyyMMdd, 20261211" }, vars.Values.Select(v => v.ToString()));
            Assert.Equal("ORD-1 x 12.5 on 11/12/2026", TextProcessing.ReplaceVariables(tp, "${No} x ${Qty:decimal} on ${Date:datetime(dd/MM/yyyy)}"));
        }

        [Fact]
        public void UnknownVariableThrows()
        {
            tp.ParseInput("ORD-1|1|20261211", '|');
            Exception e = Assert.ThrowsAny<Exception>(() => TextProcessing.ReplaceVariables(tp, "<td>${Customer}</td>"));
            Assert.Equal("Variable [Customer] not found error!", e.Message);
        }

        [Fact]
        public void DatetimeOfDashPassesThrough()
        {
            tp.ParseInput("ORD-1|1|-", '|');
            Assert.Equal("date: -", TextProcessing.ReplaceVariables(tp, "date: ${Date:datetime(dd/MM/yyyy)}"));
        }

        [Fact]
        public void IniReadsItsSectionAndKey()
        {
            string path = Path.GetTempFileName();
            File.WriteAllLines(path, new[] { "[Company]", "Name=Siam Precision", "[Print]", "Name = ${No}" });
            tp.ParseInput("ORD-1|1|20261211", '|');
            // Values read from the ini file are substituted as well, so "Name = ${No}" gives ORD-1
            // once the spaces around '=' are trimmed; a missing key gives an empty string.
            Assert.Equal("Siam Precision / ORD-1 / ", TextProcessing.ReplaceVariables(tp, "${[Company]:ini(Name)} / ${[Print]:ini(Name)} / ${[Print]:ini(Missing)}", new IniFile(path)));
        }

        [Fact]
        public void QrPartIsThePngOfTheSubstitutedText()
        {
            tp.ParseInput("ORD-1|1|20261211", '|');
            // The inner ${No} is replaced first, so the QR code encodes ORDER/ORD-1/QR. The
            // expected image must use the same level Q and 20 pixels per module to match byte for
            // byte.
            string html = TextProcessing.ReplaceVariables(tp, "<img src=\"data:image/png;base64,${ORDER/${No}/QR:qrcodePNGbase64}\"> ${No}");

            MemoryStream ms = new MemoryStream();
            new QRCode(new QRCodeGenerator().CreateQrCode("ORDER/ORD-1/QR", QRCodeGenerator.ECCLevel.Q)).GetGraphic(20).Save(ms, ImageFormat.Png);
            Assert.Equal("<img src=\"data:image/png;base64," + Convert.ToBase64String(ms.ToArray()) + "\"> ORD-1", html);
        }
    }
}
