/*
 * Carries a ComandaVenta's single primary key, KeyDoc, which GetPksArray returns as a one-element
 * object array.
 */
using MyApp.Application.Abstractions.Dtos;

namespace MyApp.ComandesVentaSharedStd.Projections
{
    public class ComandaVentaPkeysDto
        : IDtoData, IPksDto
    {
        public int KeyDoc { get; private set; }

        public ComandaVentaPkeysDto(int keyDoc)
        {
            KeyDoc = keyDoc;
        }

        public object[] GetPksArray()
        {
            return new object[]
            {
                KeyDoc
            };
        }
    }
}
