// Stand-in for the ERP's ResultToastModel (MyApp.Common.Data.Models): turns a Result<int> into a toast's text and level.
using MyApp.Common.Services;
using MyApp.Common.Wrapper;

namespace MyApp.Common.Data.Models;

public class ResultToastModel
{
    public string ResultDescription { get; }
    public AdsToastLevel AdsToastLevel { get; }

    public ResultToastModel(Result<int> result)
    {
        AdsToastLevel = result.Succeeded ? AdsToastLevel.Success : AdsToastLevel.Error;
        ResultDescription = result.Messages.Count > 0
            ? string.Join(" ", result.Messages)
            : result.Succeeded ? "Operació realitzada" : "Error";
    }
}
