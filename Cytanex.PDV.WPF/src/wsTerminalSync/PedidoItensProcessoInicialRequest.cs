namespace Cytanex.PDV.WPF.wsTerminalSync
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoItensProcessoInicial", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoItensProcessoInicialRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xIdPedido;
        
        public PedidoItensProcessoInicialRequest()
        {
        }
        
        public PedidoItensProcessoInicialRequest(string xUsuario, int xIdPedido)
        {
            this.xUsuario = xUsuario;
            this.xIdPedido = xIdPedido;
        }
    }
}
