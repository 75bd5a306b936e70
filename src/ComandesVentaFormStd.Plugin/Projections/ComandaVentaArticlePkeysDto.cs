/*
 * Carries the two values that identify a sales-order article line, set once through the
 * constructor. GetPksArray returns them as an object array with KeyDoc first and Linia second.
 */
using MyApp.Application.Abstractions.Dtos;

namespace MyApp.ComandesVentaFormStd.Plugin.Projections
{
    public class ComandaVentaArticlePkeysDto
        : IDtoData, IPksDto
    {
        public int KeyDoc { get; private set; }
        public int Linia { get; private set; }

        public ComandaVentaArticlePkeysDto(int keyDoc, int linia)
        {
            KeyDoc = keyDoc;
            Linia = linia;
        }

        public object[] GetPksArray()
        {
            return new object[]
            {
                KeyDoc, Linia
            };
        }
    }
}
