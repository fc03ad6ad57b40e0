namespace Cytanex.PDV.WPF.wsTerminalSync
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoImportarResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoImportarResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int PedidoImportarResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public PedidoImportarResponse()
        {
        }
        
        public PedidoImportarResponse(int PedidoImportarResult, string xRetTexto, int xRetNumero)
        {
            this.PedidoImportarResult = PedidoImportarResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
}
