/*
 * Carries one ledger request's options and progress, and turns the raw ObjState text into two
 * display strings. State gives a label for the stage already reached. CurrentStatus gives the step
 * being reported next, and for two stages that step depends on FixVouchers and SkipVouchersCheck.
 * Both switches return ObjState itself for any value they do not know, so a null ObjState yields
 * null.
 */
using System;
using System.Xml.Serialization;

namespace Weltador.Ledger.TypeLibrary
{
    public class TredLedgerRequest : ResultType
    {
        public Int32 RequestId { get; set; }
        public string Company { get; set; }
        public Int32 AccountingYear { get; set; }
        public Int32 AccountingPeriod { get; set; }
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public string MaxPartSize { get; set; }
        public bool FixVouchers { get; set; }
        public bool SkipVouchersCheck { get; set; }
        public bool UseTimestamp { get; set; }
        public string RequestUser { get; set; }
        public string RequestTime { get; set; }
        public string ErrorOccured { get; set; }
        public string Message { get; set; }
        public string ObjState { get; set; }
        public string JobQueueState { get; set; }
        public bool ReportCreationIsActive { get; set; }
        public bool CreateAssetsBook { get; set; }

        /// <summary>
        /// Two labels are not named after their state: InProcess shows ProcessStarted and
        /// FilesAuthenticated shows FilesConfirmed.
        /// </summary>
        public string State
        {
            get
            {
                switch (ObjState)
                {
                    case "Waiting": return Resources.Waiting;
                    case "InProcess": return Resources.ProcessStarted;
                    case "VouchersFixed": return Resources.VouchersFixed;
                    case "VouchersChecked": return Resources.VouchersChecked;
                    case "DataCreated": return Resources.DataCreated;
                    case "DataValidated": return Resources.DataValidated;
                    case "FilesCreated": return Resources.FilesCreated;
                    case "FilesSigned": return Resources.FilesSigned;
                    case "FilesAuthenticated": return Resources.FilesConfirmed;
                    case "Done": return Resources.ProcessFinished;
                    default: return ObjState;
                }
            }
        }

        public string CurrentStatus
        {
            get
            {
                switch (ObjState)
                {
                    case "Waiting": return Resources.WaitingToStartProcess;
                    // FixVouchers is tested first, so when it is true SkipVouchersCheck is
                    // ignored. Trace: FixVouchers false and SkipVouchersCheck true gives
                    // CreatingData, and both false gives CheckingVouchersInfo.
                    case "InProcess": return FixVouchers ? Resources.FixingVouchers : SkipVouchersCheck ? Resources.CreatingData : Resources.CheckingVouchersInfo;
                    // Applies the same SkipVouchersCheck choice as the InProcess case, because
                    // voucher fixing is already done at this stage.
                    case "VouchersFixed": return SkipVouchersCheck ? Resources.CreatingData : Resources.CheckingVouchersInfo;
                    case "VouchersChecked": return Resources.CreatingData;
                    case "DataCreated": return Resources.ValidatingData;
                    case "DataValidated": return Resources.CreatingFiles;
                    case "FilesCreated": return Resources.FilesAreReadyToSign;
                    case "FilesSigned": return Resources.PleaseLoadtheGIBConfirmFiles;
                    case "FilesAuthenticated": return Resources.FinishingProcess;
                    case "Done": return Resources.ProcessFinished;
                    default: return ObjState;
                }
            }
        }
    }
}
