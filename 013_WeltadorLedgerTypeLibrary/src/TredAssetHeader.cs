using System;

namespace Weltador.Ledger.TypeLibrary
{
    //With TredAssetHeader object you collect information.from sub entity TredAssetHeader.
    public class TredAssetHeader : ResultType
    {
        /// <summary>
        /// This is asset file part no in file lines.
        /// </summary>
        public int AssetPartNo { get; set; }

        /// <summary>
        /// This is asset number in each ledger file for header and which lines they include.
        /// </summary>
        public int EntryNumberCounter { get; set; }

        /// <summary>
        /// This is username of the user who entrered the document.
        /// </summary>
        public string EnteredBy { get; set; }

        /// <summary>
        /// This is date of creation of asset.
        /// </summary>
        public DateTime EnteredDate { get; set; }

        /// <summary>
        /// This is a id of the asset
        /// </summary>
        public string EntryNumber { get; set; }

        /// <summary>
        /// This is a description of the asset
        /// </summary>
        public string EntryComment { get; set; }
    }
}
