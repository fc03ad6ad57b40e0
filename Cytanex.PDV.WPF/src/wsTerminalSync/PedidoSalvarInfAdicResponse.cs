namespace Cytanex.PDV.WPF.wsTerminalSync
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoSalvarInfAdicResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoSalvarInfAdicResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool PedidoSalvarInfAdicResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public PedidoSalvarInfAdicResponse()
        {
        }
        
        public PedidoSalvarInfAdicResponse(bool PedidoSalvarInfAdicResult, string xRetTexto, int xRetNumero)
        {
            this.PedidoSalvarInfAdicResult = PedidoSalvarInfAdicResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
}
