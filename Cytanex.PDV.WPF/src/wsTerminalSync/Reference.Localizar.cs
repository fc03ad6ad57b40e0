namespace Cytanex.PDV.WPF.wsTerminalSync {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarProdutoEstoqueResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarProdutoEstoqueResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Data.DataTable LocalizarProdutoEstoqueResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public LocalizarProdutoEstoqueResponse() {
        }
        
        public LocalizarProdutoEstoqueResponse(System.Data.DataTable LocalizarProdutoEstoqueResult, string xRetTexto, int xRetNumero) {
            this.LocalizarProdutoEstoqueResult = LocalizarProdutoEstoqueResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ListaMesas", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class ListaMesasRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        public ListaMesasRequest() {
        }
        
        public ListaMesasRequest(string xUsuario) {
            this.xUsuario = xUsuario;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ListaMesasResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class ListaMesasResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Data.DataTable ListaMesasResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public ListaMesasResponse() {
        }
        
        public ListaMesasResponse(System.Data.DataTable ListaMesasResult, string xRetTexto, int xRetNumero) {
            this.ListaMesasResult = ListaMesasResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarUltimoValorProdutoCep", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarUltimoValorProdutoCepRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xIdPedido;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string xCodProduto;
        
        public LocalizarUltimoValorProdutoCepRequest() {
        }
        
        public LocalizarUltimoValorProdutoCepRequest(string xUsuario, int xIdPedido, string xCodProduto) {
            this.xUsuario = xUsuario;
            this.xIdPedido = xIdPedido;
            this.xCodProduto = xCodProduto;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarUltimoValorProdutoCepResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarUltimoValorProdutoCepResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Data.DataTable LocalizarUltimoValorProdutoCepResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public LocalizarUltimoValorProdutoCepResponse() {
        }
        
        public LocalizarUltimoValorProdutoCepResponse(System.Data.DataTable LocalizarUltimoValorProdutoCepResult, string xRetTexto, int xRetNumero) {
            this.LocalizarUltimoValorProdutoCepResult = LocalizarUltimoValorProdutoCepResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarPedidoStr", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarPedidoStrRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xIdPedido;
        
        public LocalizarPedidoStrRequest() {
        }
        
        public LocalizarPedidoStrRequest(string xUsuario, int xIdPedido) {
            this.xUsuario = xUsuario;
            this.xIdPedido = xIdPedido;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarPedidoStrResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarPedidoStrResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string LocalizarPedidoStrResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public LocalizarPedidoStrResponse() {
        }
        
        public LocalizarPedidoStrResponse(string LocalizarPedidoStrResult, string xRetTexto, int xRetNumero) {
            this.LocalizarPedidoStrResult = LocalizarPedidoStrResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarClienteSyncStr", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarClienteSyncStrRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xDoc;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string xNome;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string xEndereco;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string xTelefone;
        
        public LocalizarClienteSyncStrRequest() {
        }
        
        public LocalizarClienteSyncStrRequest(string xUsuario, string xDoc, string xNome, string xEndereco, string xTelefone) {
            this.xUsuario = xUsuario;
            this.xDoc = xDoc;
            this.xNome = xNome;
            this.xEndereco = xEndereco;
            this.xTelefone = xTelefone;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarClienteSyncStrResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarClienteSyncStrResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string LocalizarClienteSyncStrResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public LocalizarClienteSyncStrResponse() {
        }
        
        public LocalizarClienteSyncStrResponse(string LocalizarClienteSyncStrResult, string xRetTexto, int xRetNumero) {
            this.LocalizarClienteSyncStrResult = LocalizarClienteSyncStrResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarPedidoTableStr", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarPedidoTableStrRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xIdPedido;
        
        public LocalizarPedidoTableStrRequest() {
        }
        
        public LocalizarPedidoTableStrRequest(string xUsuario, int xIdPedido) {
            this.xUsuario = xUsuario;
            this.xIdPedido = xIdPedido;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarPedidoTableStrResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarPedidoTableStrResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string LocalizarPedidoTableStrResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public LocalizarPedidoTableStrResponse() {
        }
        
        public LocalizarPedidoTableStrResponse(string LocalizarPedidoTableStrResult, string xRetTexto, int xRetNumero) {
            this.LocalizarPedidoTableStrResult = LocalizarPedidoTableStrResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarPedidoItensStr", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarPedidoItensStrRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xIdPedido;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xIndStatus;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public int xIndProc;
        
        public LocalizarPedidoItensStrRequest() {
        }
        
        public LocalizarPedidoItensStrRequest(string xUsuario, int xIdPedido, int xIndStatus, int xIndProc) {
            this.xUsuario = xUsuario;
            this.xIdPedido = xIdPedido;
            this.xIndStatus = xIndStatus;
            this.xIndProc = xIndProc;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarPedidoItensStrResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarPedidoItensStrResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string LocalizarPedidoItensStrResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public LocalizarPedidoItensStrResponse() {
        }
        
        public LocalizarPedidoItensStrResponse(string LocalizarPedidoItensStrResult, string xRetTexto, int xRetNumero) {
            this.LocalizarPedidoItensStrResult = LocalizarPedidoItensStrResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarClienteStr", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarClienteStrRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xDoc;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string xNome;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string xEndereco;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string xTelefone;
        
        public LocalizarClienteStrRequest() {
        }
        
        public LocalizarClienteStrRequest(string xUsuario, string xDoc, string xNome, string xEndereco, string xTelefone) {
            this.xUsuario = xUsuario;
            this.xDoc = xDoc;
            this.xNome = xNome;
            this.xEndereco = xEndereco;
            this.xTelefone = xTelefone;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarClienteStrResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarClienteStrResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string LocalizarClienteStrResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public LocalizarClienteStrResponse() {
        }
        
        public LocalizarClienteStrResponse(string LocalizarClienteStrResult, string xRetTexto, int xRetNumero) {
            this.LocalizarClienteStrResult = LocalizarClienteStrResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarProdutoCategoriaStr", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarProdutoCategoriaStrRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xCategoria;
        
        public LocalizarProdutoCategoriaStrRequest() {
        }
        
        public LocalizarProdutoCategoriaStrRequest(string xUsuario, string xCategoria) {
            this.xUsuario = xUsuario;
            this.xCategoria = xCategoria;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarProdutoCategoriaStrResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarProdutoCategoriaStrResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string LocalizarProdutoCategoriaStrResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public LocalizarProdutoCategoriaStrResponse() {
        }
        
        public LocalizarProdutoCategoriaStrResponse(string LocalizarProdutoCategoriaStrResult, string xRetTexto, int xRetNumero) {
            this.LocalizarProdutoCategoriaStrResult = LocalizarProdutoCategoriaStrResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarProdutoSubCategoriaStr", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarProdutoSubCategoriaStrRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xCategoria;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string xSubCategoria;
        
        public LocalizarProdutoSubCategoriaStrRequest() {
        }
        
        public LocalizarProdutoSubCategoriaStrRequest(string xUsuario, string xCategoria, string xSubCategoria) {
            this.xUsuario = xUsuario;
            this.xCategoria = xCategoria;
            this.xSubCategoria = xSubCategoria;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarProdutoSubCategoriaStrResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarProdutoSubCategoriaStrResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string LocalizarProdutoSubCategoriaStrResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public LocalizarProdutoSubCategoriaStrResponse() {
        }
        
        public LocalizarProdutoSubCategoriaStrResponse(string LocalizarProdutoSubCategoriaStrResult, string xRetTexto, int xRetNumero) {
            this.LocalizarProdutoSubCategoriaStrResult = LocalizarProdutoSubCategoriaStrResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarProdutoStr", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarProdutoStrRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xCategoria;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string xSubcategoria;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string xCodigo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string xDescricao;
        
        public LocalizarProdutoStrRequest() {
        }
        
        public LocalizarProdutoStrRequest(string xUsuario, string xCategoria, string xSubcategoria, string xCodigo, string xDescricao) {
            this.xUsuario = xUsuario;
            this.xCategoria = xCategoria;
            this.xSubcategoria = xSubcategoria;
            this.xCodigo = xCodigo;
            this.xDescricao = xDescricao;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarProdutoStrResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarProdutoStrResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string LocalizarProdutoStrResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public LocalizarProdutoStrResponse() {
        }
        
        public LocalizarProdutoStrResponse(string LocalizarProdutoStrResult, string xRetTexto, int xRetNumero) {
            this.LocalizarProdutoStrResult = LocalizarProdutoStrResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarPedidoItensSetoresStr", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarPedidoItensSetoresStrRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xSetores;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xIndProc;
        
        public LocalizarPedidoItensSetoresStrRequest() {
        }
        
        public LocalizarPedidoItensSetoresStrRequest(string xUsuario, string xSetores, int xIndProc) {
            this.xUsuario = xUsuario;
            this.xSetores = xSetores;
            this.xIndProc = xIndProc;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarPedidoItensSetoresStrResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarPedidoItensSetoresStrResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string LocalizarPedidoItensSetoresStrResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public LocalizarPedidoItensSetoresStrResponse() {
        }
        
        public LocalizarPedidoItensSetoresStrResponse(string LocalizarPedidoItensSetoresStrResult, string xRetTexto, int xRetNumero) {
            this.LocalizarPedidoItensSetoresStrResult = LocalizarPedidoItensSetoresStrResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarOpcoesStr", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarOpcoesStrRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xIdItem;
        
        public LocalizarOpcoesStrRequest() {
        }
        
        public LocalizarOpcoesStrRequest(string xUsuario, int xIdItem) {
            this.xUsuario = xUsuario;
            this.xIdItem = xIdItem;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarOpcoesStrResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarOpcoesStrResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string LocalizarOpcoesStrResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public LocalizarOpcoesStrResponse() {
        }
        
        public LocalizarOpcoesStrResponse(string LocalizarOpcoesStrResult, string xRetTexto, int xRetNumero) {
            this.LocalizarOpcoesStrResult = LocalizarOpcoesStrResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarPedidoItensOpcoesStr", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarPedidoItensOpcoesStrRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xIdItem;
        
        public LocalizarPedidoItensOpcoesStrRequest() {
        }
        
        public LocalizarPedidoItensOpcoesStrRequest(string xUsuario, int xIdItem) {
            this.xUsuario = xUsuario;
            this.xIdItem = xIdItem;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarPedidoItensOpcoesStrResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarPedidoItensOpcoesStrResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string LocalizarPedidoItensOpcoesStrResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public LocalizarPedidoItensOpcoesStrResponse() {
        }
        
        public LocalizarPedidoItensOpcoesStrResponse(string LocalizarPedidoItensOpcoesStrResult, string xRetTexto, int xRetNumero) {
            this.LocalizarPedidoItensOpcoesStrResult = LocalizarPedidoItensOpcoesStrResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarProdutoEstoqueStr", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarProdutoEstoqueStrRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xCodigo;
        
        public LocalizarProdutoEstoqueStrRequest() {
        }
        
        public LocalizarProdutoEstoqueStrRequest(string xUsuario, string xCodigo) {
            this.xUsuario = xUsuario;
            this.xCodigo = xCodigo;
        }
    }
}
