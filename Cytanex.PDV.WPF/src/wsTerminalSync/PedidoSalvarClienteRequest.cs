namespace Cytanex.PDV.WPF.wsTerminalSync
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoSalvarCliente", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoSalvarClienteRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xIdPedido;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string xDoc;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string xNome;
        
        public PedidoSalvarClienteRequest()
        {
        }
        
        public PedidoSalvarClienteRequest(string xUsuario, int xIdPedido, string xDoc, string xNome)
        {
            this.xUsuario = xUsuario;
            this.xIdPedido = xIdPedido;
            this.xDoc = xDoc;
            this.xNome = xNome;
        }
    }
}
