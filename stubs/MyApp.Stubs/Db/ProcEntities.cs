// Stand-in for the ERP's MyApp.Common.ProcEntities: the data handed to the procedure TRS_LIN_PEDVEN_ALBVEN
// when order lines are shipped (one delivery note for all the lines of one shipment).
namespace MyApp.Common.ProcEntities;

public class ExpedicioAlbaraVenta
{
    public List<RecepcioExpedicioArticle> Articles { get; private set; } = new();
    public int KeyDoc9 { get; private set; }
    public int NouAlb { get; private set; }

    // A new shipment: the first line creates the delivery note.
    public void Init()
    {
        Articles = new();
        KeyDoc9 = 0;
        NouAlb = 1;
    }

    // After a line: the next lines join the delivery note the procedure returned.
    public void UpdateDadesExpedicio(int kd9, int rig9)
    {
        KeyDoc9 = kd9;
        NouAlb = 0;
    }
}

public class RecepcioExpedicioArticle
{
    public int KeyDoc { get; private set; }
    public int LinOri { get; private set; }
    public decimal Q1Serv { get; private set; }
    public decimal Q2Serv { get; private set; }
    public string NSerieLot { get; private set; }
    public int DarServ { get; private set; }
    public int CodiUsuari { get; private set; }
    public DateTime DataTreball { get; private set; }

    public void SetNewValues(int keyDoc, int linia, decimal q1, decimal q2, string numSerieLot, bool articleServit,
        int codiUsuari, DateTime dataTreball)
    {
        KeyDoc = keyDoc;
        LinOri = linia;
        Q1Serv = q1;
        Q2Serv = q2;
        NSerieLot = numSerieLot;
        DarServ = articleServit ? 1 : 0;
        CodiUsuari = codiUsuari;
        DataTreball = dataTreball;
    }
}
