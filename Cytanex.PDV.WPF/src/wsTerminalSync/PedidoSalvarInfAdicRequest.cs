namespace Cytanex.PDV.WPF.wsTerminalSync
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoSalvarInfAdic", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoSalvarInfAdicRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xIdPedido;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string xInfAdic;
        
        public PedidoSalvarInfAdicRequest()
        {
        }
        
        public PedidoSalvarInfAdicRequest(string xUsuario, int xIdPedido, string xInfAdic)
        {
            this.xUsuario = xUsuario;
            this.xIdPedido = xIdPedido;
            this.xInfAdic = xInfAdic;
        }
    }
}
