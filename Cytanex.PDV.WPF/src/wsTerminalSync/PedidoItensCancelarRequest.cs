namespace Cytanex.PDV.WPF.wsTerminalSync
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoItensCancelar", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoItensCancelarRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xIdItem;
        
        public PedidoItensCancelarRequest()
        {
        }
        
        public PedidoItensCancelarRequest(string xUsuario, int xIdItem)
        {
            this.xUsuario = xUsuario;
            this.xIdItem = xIdItem;
        }
    }
}
