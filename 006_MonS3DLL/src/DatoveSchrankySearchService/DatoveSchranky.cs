using System.ServiceModel;

namespace MonS3DLL.DatoveSchrankySearchService
{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [MessageContract(
        IsWrapped = false
        )]
    public class FindDataBoxResponse
    {
        [MessageBodyMember(
            Name = "FindDataBoxResponse",
            Namespace = "http://isds.czechpoint.cz/v20",
            Order = 0)]
        public tFindDBOuput FindDataBoxResponse1;

        public FindDataBoxResponse()
        {
        }

        public FindDataBoxResponse(tFindDBOuput FindDataBoxResponse1)
        {
            this.FindDataBoxResponse1 = FindDataBoxResponse1;
        }
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [MessageContract(
        IsWrapped = false
        )]
    public class FindDataBoxRequest
    {

        [MessageBodyMember(
            Namespace = "http://isds.czechpoint.cz/v20",
            Order = 0)]
        public tFindDBInput FindDataBox;

        public FindDataBoxRequest()
        {
        }

        public FindDataBoxRequest(tFindDBInput FindDataBox)
        {
            this.FindDataBox = FindDataBox;
        }
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [MessageContract(
        IsWrapped = false
        )]
    public class FindDataBox2Response
    {
        [MessageBodyMember(
            Name = "FindDataBox2Response",
            Namespace = "http://isds.czechpoint.cz/v20",
            Order = 0)]
        public tFindDBOuput2 FindDataBox2Response1;

        public FindDataBox2Response()
        {
        }

        public FindDataBox2Response(tFindDBOuput2 FindDataBox2Response1)
        {
            this.FindDataBox2Response1 = FindDataBox2Response1;
        }
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [MessageContract(
        IsWrapped = false
        )]
    public class FindDataBox2Request
    {

        [MessageBodyMember(
            Namespace = "http://isds.czechpoint.cz/v20",
            Order = 0)]
        public tFindDBInput2 FindDataBox2;

        public FindDataBox2Request()
        {
        }

        public FindDataBox2Request(tFindDBInput2 FindDataBox2)
        {
            this.FindDataBox2 = FindDataBox2;
        }
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [MessageContract(
        IsWrapped = false
        )]
    public class CheckDataBoxResponse
    {
        [MessageBodyMember(
            Name = "CheckDataBoxResponse",
            Namespace = "http://isds.czechpoint.cz/v20",
            Order = 0)]
        public tCheckDBOutput CheckDataBoxResponse1;

        public CheckDataBoxResponse()
        {
        }

        public CheckDataBoxResponse(tCheckDBOutput CheckDataBoxResponse1)
        {
            this.CheckDataBoxResponse1 = CheckDataBoxResponse1;
        }
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [MessageContract(
        IsWrapped = false
        )]
    public class CheckDataBoxRequest
    {

        [MessageBodyMember(
            Namespace = "http://isds.czechpoint.cz/v20",
            Order = 0)]
        public tIdDBInput CheckDataBox;

        public CheckDataBoxRequest()
        {
        }

        public CheckDataBoxRequest(tIdDBInput CheckDataBox)
        {
            this.CheckDataBox = CheckDataBox;
        }
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [MessageContract(
        IsWrapped = false
        )]
    public class GetDataBoxListResponse
    {
        [MessageBodyMember(
            Name = "GetDataBoxListResponse",
            Namespace = "http://isds.czechpoint.cz/v20",
            Order = 0)]
        public tGetDBListOutput GetDataBoxListResponse1;

        public GetDataBoxListResponse()
        {
        }

        public GetDataBoxListResponse(tGetDBListOutput GetDataBoxListResponse1)
        {
            this.GetDataBoxListResponse1 = GetDataBoxListResponse1;
        }
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [MessageContract(
        IsWrapped = false
        )]
    public class GetDataBoxListRequest
    {

        [MessageBodyMember(
            Namespace = "http://isds.czechpoint.cz/v20",
            Order = 0)]
        public tGetDBListInput GetDataBoxList;

        public GetDataBoxListRequest()
        {
        }

        public GetDataBoxListRequest(tGetDBListInput GetDataBoxList)
        {
            this.GetDataBoxList = GetDataBoxList;
        }
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [MessageContract(
        IsWrapped = false
        )]
    public class PDZInfoResponse
    {
        [MessageBodyMember(
            Name = "PDZInfoResponse",
            Namespace = "http://isds.czechpoint.cz/v20",
            Order = 0)]
        public tPDZInfoOutput PDZInfoResponse1;

        public PDZInfoResponse()
        {
        }

        public PDZInfoResponse(tPDZInfoOutput PDZInfoResponse1)
        {
            this.PDZInfoResponse1 = PDZInfoResponse1;
        }
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [MessageContract(
        IsWrapped = false
        )]
    public class PDZInfoRequest
    {

        [MessageBodyMember(
            Namespace = "http://isds.czechpoint.cz/v20",
            Order = 0)]
        public tPDZInfoInput PDZInfo;

        public PDZInfoRequest()
        {
        }

        public PDZInfoRequest(tPDZInfoInput PDZInfo)
        {
            this.PDZInfo = PDZInfo;
        }
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [MessageContract(
        IsWrapped = false
        )]
    public class DataBoxCreditInfoResponse
    {
        [MessageBodyMember(
            Name = "DataBoxCreditInfoResponse",
            Namespace = "http://isds.czechpoint.cz/v20",
            Order = 0)]
        public tDBCreditInfoOutput DataBoxCreditInfoResponse1;

        public DataBoxCreditInfoResponse()
        {
        }

        public DataBoxCreditInfoResponse(tDBCreditInfoOutput DataBoxCreditInfoResponse1)
        {
            this.DataBoxCreditInfoResponse1 = DataBoxCreditInfoResponse1;
        }
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [MessageContract(
        IsWrapped = false
        )]
    public class ISDSSearch2Response
    {
        [MessageBodyMember(
            Name = "ISDSSearch2Response",
            Namespace = "http://isds.czechpoint.cz/v20",
            Order = 0)]
        public tISDSSearchOutput ISDSSearch2Response1;

        public ISDSSearch2Response()
        {
        }

        public ISDSSearch2Response(tISDSSearchOutput ISDSSearch2Response1)
        {
            this.ISDSSearch2Response1 = ISDSSearch2Response1;
        }
    }
}
