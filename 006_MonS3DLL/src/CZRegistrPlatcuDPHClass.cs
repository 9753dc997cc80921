using System;
using System.Collections.Generic;
using System.Linq;
using MonS3DLL.CZRegistrPlatcuDPHService;

namespace MonS3DLL
{
    /// <summary>A bank account the registry publishes for a payer.</summary>
    class CZRegistrPlatcuDPHUcetItem
    {
        public DateTime DatumZverejneni;
        public bool IsStandardUcet;
        public string Predcisli;
        public string Cislo;
        public string Kod;
    }

    /// <summary>One queried DIC and what the registry answered for it.</summary>
    class CZRegistrPlatcuDPHItem
    {
        public string DIC;
        public NespolehlivyPlatceType Status = NespolehlivyPlatceType.NENALEZEN;
        public DateTime DateNespoleh;
        public List<CZRegistrPlatcuDPHUcetItem> Ucty = new List<CZRegistrPlatcuDPHUcetItem>();
    }

    class CZRegistrPlatcuDPHList : List<CZRegistrPlatcuDPHItem>
    {
        public void AddItem(string DIC)
        {
            Add(new CZRegistrPlatcuDPHItem { DIC = DIC });
        }
    }

    /// <summary>
    /// Asks the Czech VAT payer registry (the client endpoint of the host's config) about every DIC
    /// of the list and fills the items in place; returns the registry's status code, 0 on success.
    /// </summary>
    class CZRegistrPlatcuDPHClass
    {
        public static int CheckDICList(CZRegistrPlatcuDPHList List, int Timeout)
        {
            rozhraniCRPDPHClient Client = new rozhraniCRPDPHClient();
            Client.InnerChannel.OperationTimeout = TimeSpan.FromMilliseconds(Timeout);
            getStatusNespolehlivyPlatceResponse Response = Client.getStatusNespolehlivyPlatce(
                new getStatusNespolehlivyPlatceRequest(List.Select(Item => Item.DIC).ToArray()));
            if (Response.status.statusCode != 0) return Response.status.statusCode;

            foreach (InformaceOPlatciType Info in Response.statusPlatceDPH ?? new InformaceOPlatciType[0])
            {
                foreach (CZRegistrPlatcuDPHItem Item in List.Where(Item => Item.DIC == Info.dic))
                {
                    Item.Status = Info.nespolehlivyPlatce;
                    Item.DateNespoleh = Info.datumZverejneniNespolehlivostiSpecified ? Info.datumZverejneniNespolehlivosti : DateTime.MinValue;
                    foreach (UcetType Ucet in Info.zverejneneUcty ?? new UcetType[0])
                    {
                        Item.Ucty.Add(Ucet.standardniUcet != null
                            ? new CZRegistrPlatcuDPHUcetItem { DatumZverejneni = Ucet.datumZverejneni, IsStandardUcet = true, Predcisli = Ucet.standardniUcet.predcisli ?? "", Cislo = Ucet.standardniUcet.cislo, Kod = Ucet.standardniUcet.kodBanky }
                            : new CZRegistrPlatcuDPHUcetItem { DatumZverejneni = Ucet.datumZverejneni, Cislo = Ucet.nestandardniUcet?.cislo ?? "" });
                    }
                }
            }
            return 0;
        }
    }
}
