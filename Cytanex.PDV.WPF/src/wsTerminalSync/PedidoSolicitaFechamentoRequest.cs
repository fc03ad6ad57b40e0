namespace Cytanex.PDV.WPF.wsTerminalSync
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoSolicitaFechamento", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoSolicitaFechamentoRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xIdPedido;
        
        public PedidoSolicitaFechamentoRequest()
        {
        }
        
        public PedidoSolicitaFechamentoRequest(string xUsuario, int xIdPedido)
        {
            this.xUsuario = xUsuario;
            this.xIdPedido = xIdPedido;
        }
    }
}
