namespace Cytanex.PDV.WPF.wsTerminalSync
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoSalvarComanda", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoSalvarComandaRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xIdPedido;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string xComanda;
        
        public PedidoSalvarComandaRequest()
        {
        }
        
        public PedidoSalvarComandaRequest(string xUsuario, int xIdPedido, string xComanda)
        {
            this.xUsuario = xUsuario;
            this.xIdPedido = xIdPedido;
            this.xComanda = xComanda;
        }
    }
}
