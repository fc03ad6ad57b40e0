namespace Cytanex.PDV.WPF.wsTerminalSync {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoSalvarTodasInformacoesV2Response", WrapperNamespace="http://tempuri.org/", 
        IsWrapped=true)]
    public partial class PedidoSalvarTodasInformacoesV2Response {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool PedidoSalvarTodasInformacoesV2Result;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public PedidoSalvarTodasInformacoesV2Response() {
        }
        
        public PedidoSalvarTodasInformacoesV2Response(bool PedidoSalvarTodasInformacoesV2Result, string xRetTexto, int xRetNumero) {
            this.PedidoSalvarTodasInformacoesV2Result = PedidoSalvarTodasInformacoesV2Result;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoItensOpcoesSelecionados", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoItensOpcoesSelecionadosRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xIdItem;
        
        public PedidoItensOpcoesSelecionadosRequest() {
        }
        
        public PedidoItensOpcoesSelecionadosRequest(string xUsuario, int xIdItem) {
            this.xUsuario = xUsuario;
            this.xIdItem = xIdItem;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoItensOpcoesSelecionadosResponse", WrapperNamespace="http://tempuri.org/", 
        IsWrapped=true)]
    public partial class PedidoItensOpcoesSelecionadosResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string PedidoItensOpcoesSelecionadosResult;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public PedidoItensOpcoesSelecionadosResponse() {
        }
        
        public PedidoItensOpcoesSelecionadosResponse(string PedidoItensOpcoesSelecionadosResult, string xRetTexto, int xRetNumero) {
            this.PedidoItensOpcoesSelecionadosResult = PedidoItensOpcoesSelecionadosResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarClienteSync", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarClienteSyncRequest {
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
        
        public LocalizarClienteSyncRequest() {
        }
        
        public LocalizarClienteSyncRequest(string xUsuario, string xDoc, string xNome, string xEndereco, string xTelefone) {
            this.xUsuario = xUsuario;
            this.xDoc = xDoc;
            this.xNome = xNome;
            this.xEndereco = xEndereco;
            this.xTelefone = xTelefone;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarClienteSyncResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarClienteSyncResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Data.DataTable LocalizarClienteSyncResult;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public LocalizarClienteSyncResponse() {
        }
        
        public LocalizarClienteSyncResponse(System.Data.DataTable LocalizarClienteSyncResult, string xRetTexto, int xRetNumero) {
            this.LocalizarClienteSyncResult = LocalizarClienteSyncResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarPedidoTable", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarPedidoTableRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xIdPedido;
        
        public LocalizarPedidoTableRequest() {
        }
        
        public LocalizarPedidoTableRequest(string xUsuario, int xIdPedido) {
            this.xUsuario = xUsuario;
            this.xIdPedido = xIdPedido;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarPedidoTableResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarPedidoTableResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Data.DataTable LocalizarPedidoTableResult;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public LocalizarPedidoTableResponse() {
        }
        
        public LocalizarPedidoTableResponse(System.Data.DataTable LocalizarPedidoTableResult, string xRetTexto, int xRetNumero) {
            this.LocalizarPedidoTableResult = LocalizarPedidoTableResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarAbertoPedidos", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarAbertoPedidosRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        public LocalizarAbertoPedidosRequest() {
        }
        
        public LocalizarAbertoPedidosRequest(string xUsuario) {
            this.xUsuario = xUsuario;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarAbertoPedidosResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarAbertoPedidosResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Data.DataTable LocalizarAbertoPedidosResult;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public LocalizarAbertoPedidosResponse() {
        }
        
        public LocalizarAbertoPedidosResponse(System.Data.DataTable LocalizarAbertoPedidosResult, string xRetTexto, int xRetNumero) {
            this.LocalizarAbertoPedidosResult = LocalizarAbertoPedidosResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarPedidoItem", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarPedidoItemRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xIdItem;
        
        public LocalizarPedidoItemRequest() {
        }
        
        public LocalizarPedidoItemRequest(string xUsuario, int xIdItem) {
            this.xUsuario = xUsuario;
            this.xIdItem = xIdItem;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarPedidoItemResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarPedidoItemResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Data.DataTable LocalizarPedidoItemResult;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public LocalizarPedidoItemResponse() {
        }
        
        public LocalizarPedidoItemResponse(System.Data.DataTable LocalizarPedidoItemResult, string xRetTexto, int xRetNumero) {
            this.LocalizarPedidoItemResult = LocalizarPedidoItemResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarCliente", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarClienteRequest {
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
        
        public LocalizarClienteRequest() {
        }
        
        public LocalizarClienteRequest(string xUsuario, string xDoc, string xNome, string xEndereco, string xTelefone) {
            this.xUsuario = xUsuario;
            this.xDoc = xDoc;
            this.xNome = xNome;
            this.xEndereco = xEndereco;
            this.xTelefone = xTelefone;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarClienteResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarClienteResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Data.DataTable LocalizarClienteResult;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public LocalizarClienteResponse() {
        }
        
        public LocalizarClienteResponse(System.Data.DataTable LocalizarClienteResult, string xRetTexto, int xRetNumero) {
            this.LocalizarClienteResult = LocalizarClienteResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarProdutoCategoria", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarProdutoCategoriaRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xCategoria;
        
        public LocalizarProdutoCategoriaRequest() {
        }
        
        public LocalizarProdutoCategoriaRequest(string xUsuario, string xCategoria) {
            this.xUsuario = xUsuario;
            this.xCategoria = xCategoria;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarProdutoCategoriaResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarProdutoCategoriaResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Data.DataTable LocalizarProdutoCategoriaResult;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public LocalizarProdutoCategoriaResponse() {
        }
        
        public LocalizarProdutoCategoriaResponse(System.Data.DataTable LocalizarProdutoCategoriaResult, string xRetTexto, int xRetNumero) {
            this.LocalizarProdutoCategoriaResult = LocalizarProdutoCategoriaResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarProdutoSubCategoria", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarProdutoSubCategoriaRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xCategoria;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string xSubCategoria;
        
        public LocalizarProdutoSubCategoriaRequest() {
        }
        
        public LocalizarProdutoSubCategoriaRequest(string xUsuario, string xCategoria, string xSubCategoria) {
            this.xUsuario = xUsuario;
            this.xCategoria = xCategoria;
            this.xSubCategoria = xSubCategoria;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarProdutoSubCategoriaResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarProdutoSubCategoriaResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Data.DataTable LocalizarProdutoSubCategoriaResult;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public LocalizarProdutoSubCategoriaResponse() {
        }
        
        public LocalizarProdutoSubCategoriaResponse(System.Data.DataTable LocalizarProdutoSubCategoriaResult, string xRetTexto, int xRetNumero) {
            this.LocalizarProdutoSubCategoriaResult = LocalizarProdutoSubCategoriaResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarProduto", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarProdutoRequest {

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

        public LocalizarProdutoRequest() {
        }

        public LocalizarProdutoRequest(string xUsuario, string xCategoria, string xSubcategoria, string xCodigo, string xDescricao) {
            this.xUsuario = xUsuario;
            this.xCategoria = xCategoria;
            this.xSubcategoria = xSubcategoria;
            this.xCodigo = xCodigo;
            this.xDescricao = xDescricao;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarProdutoResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarProdutoResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Data.DataTable LocalizarProdutoResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;

        public LocalizarProdutoResponse() {
        }

        public LocalizarProdutoResponse(System.Data.DataTable LocalizarProdutoResult, string xRetTexto, int xRetNumero) {
            this.LocalizarProdutoResult = LocalizarProdutoResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarUsuario", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarUsuarioRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xCodigo;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string xUsuarioTerm;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string xNome;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string xSenha;
        
        public LocalizarUsuarioRequest() {
        }
        
        public LocalizarUsuarioRequest(string xUsuario, int xCodigo, string xUsuarioTerm, string xNome, string xSenha) {
            this.xUsuario = xUsuario;
            this.xCodigo = xCodigo;
            this.xUsuarioTerm = xUsuarioTerm;
            this.xNome = xNome;
            this.xSenha = xSenha;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarUsuarioResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarUsuarioResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Data.DataTable LocalizarUsuarioResult;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public LocalizarUsuarioResponse() {
        }
        
        public LocalizarUsuarioResponse(System.Data.DataTable LocalizarUsuarioResult, string xRetTexto, int xRetNumero) {
            this.LocalizarUsuarioResult = LocalizarUsuarioResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarPedidoItensSetores", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarPedidoItensSetoresRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xSetores;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xIndProc;
        
        public LocalizarPedidoItensSetoresRequest() {
        }
        
        public LocalizarPedidoItensSetoresRequest(string xUsuario, string xSetores, int xIndProc) {
            this.xUsuario = xUsuario;
            this.xSetores = xSetores;
            this.xIndProc = xIndProc;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarPedidoItensSetoresResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarPedidoItensSetoresResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Data.DataTable LocalizarPedidoItensSetoresResult;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public LocalizarPedidoItensSetoresResponse() {
        }
        
        public LocalizarPedidoItensSetoresResponse(System.Data.DataTable LocalizarPedidoItensSetoresResult, string xRetTexto, int xRetNumero) {
            this.LocalizarPedidoItensSetoresResult = LocalizarPedidoItensSetoresResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarOpcoes", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarOpcoesRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xIdItem;
        
        public LocalizarOpcoesRequest() {
        }
        
        public LocalizarOpcoesRequest(string xUsuario, int xIdItem) {
            this.xUsuario = xUsuario;
            this.xIdItem = xIdItem;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarOpcoesResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarOpcoesResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Data.DataTable LocalizarOpcoesResult;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public LocalizarOpcoesResponse() {
        }
        
        public LocalizarOpcoesResponse(System.Data.DataTable LocalizarOpcoesResult, string xRetTexto, int xRetNumero) {
            this.LocalizarOpcoesResult = LocalizarOpcoesResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarPedidoItensOpcoes", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarPedidoItensOpcoesRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xIdItem;
        
        public LocalizarPedidoItensOpcoesRequest() {
        }
        
        public LocalizarPedidoItensOpcoesRequest(string xUsuario, int xIdItem) {
            this.xUsuario = xUsuario;
            this.xIdItem = xIdItem;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarPedidoItensOpcoesResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarPedidoItensOpcoesResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Data.DataTable LocalizarPedidoItensOpcoesResult;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public LocalizarPedidoItensOpcoesResponse() {
        }
        
        public LocalizarPedidoItensOpcoesResponse(System.Data.DataTable LocalizarPedidoItensOpcoesResult, string xRetTexto, int xRetNumero) {
            this.LocalizarPedidoItensOpcoesResult = LocalizarPedidoItensOpcoesResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarProdutoEstoque", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarProdutoEstoqueRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xCodigo;
        
        public LocalizarProdutoEstoqueRequest() {
        }
        
        public LocalizarProdutoEstoqueRequest(string xUsuario, string xCodigo) {
            this.xUsuario = xUsuario;
            this.xCodigo = xCodigo;
        }
    }
}
