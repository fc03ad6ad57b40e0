namespace Cytanex.PDV.WPF.wsTerminalSync
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoCancelarResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoCancelarResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool PedidoCancelarResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public PedidoCancelarResponse()
        {
        }
        
        public PedidoCancelarResponse(bool PedidoCancelarResult, string xRetTexto, int xRetNumero)
        {
            this.PedidoCancelarResult = PedidoCancelarResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
}
