// Stand-in for DevExpress.XtraReports.UI's XtraReport: a report reduced to its name and its text lines.
namespace DevExpress.XtraReports.UI;

public class XtraReport
{
    public string Name { get; set; } = "";
    public List<string> Lines { get; set; } = [];
}
