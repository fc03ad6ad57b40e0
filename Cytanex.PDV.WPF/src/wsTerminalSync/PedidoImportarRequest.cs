namespace Cytanex.PDV.WPF.wsTerminalSync
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoImportar", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoImportarRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int xIdPedidoOrigem;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xIdPedidoDestino;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string xCodVendedor;
        
        public PedidoImportarRequest()
        {
        }
        
        public PedidoImportarRequest(int xIdPedidoOrigem, int xIdPedidoDestino, string xCodVendedor)
        {
            this.xIdPedidoOrigem = xIdPedidoOrigem;
            this.xIdPedidoDestino = xIdPedidoDestino;
            this.xCodVendedor = xCodVendedor;
        }
    }
}
