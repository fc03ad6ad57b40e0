namespace Cytanex.PDV.WPF.wsTerminalSync
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoSalvarNroCliente", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoSalvarNroClienteRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int xIdPedido;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xNroCliente;
        
        public PedidoSalvarNroClienteRequest()
        {
        }
        
        public PedidoSalvarNroClienteRequest(int xIdPedido, int xNroCliente)
        {
            this.xIdPedido = xIdPedido;
            this.xNroCliente = xNroCliente;
        }
    }
}
