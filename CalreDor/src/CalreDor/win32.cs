using CalreDor.wsGartetiaWeb;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Zenlenex.Framework.AppBibliotecas;
using Zenlenex.Framework.Metadados;
using TelriZo.TerminalServer.Classe;
using System;
using System.Net.NetworkInformation;
using System.Net.WebSockets;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Windows.Forms;
namespace CalreDor
{
    // NOTA: Você pode usar o comando "Renomear" no menu "Refatorar" para alterar o nome de interface "ITerminal" no arquivo de configuração.
    [ServiceContract]
    public interface ITerminal : TelriZo.TerminalServer.Classe.ITerminal
    {
        [OperationContract]
        bool PedidoBloquear(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero);
    }
}
namespace CalreDor.wsGartetiaWeb
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace = "http://sync.example/", ConfigurationName = "wsProsuperWeb.serviceRecepcaoSoap")]
    public interface serviceRecepcaoSoap
    {

        [System.ServiceModel.OperationContractAttribute(Action = "http://sync.example/retStatusServico", ReplyAction = "*")]
        int retStatusServico();

        [System.ServiceModel.OperationContractAttribute(Action = "http://sync.example/retStatusServico", ReplyAction = "*")]
        System.Threading.Tasks.Task<int> retStatusServicoAsync();

        [System.ServiceModel.OperationContractAttribute(Action = "http://sync.example/envArqIntegracao", ReplyAction = "*")]
        envArqIntegracaoResponse envArqIntegracao(envArqIntegracaoRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://sync.example/envArqIntegracao", ReplyAction = "*")]
        System.Threading.Tasks.Task<envArqIntegracaoResponse> envArqIntegracaoAsync(envArqIntegracaoRequest request);
    }
}
namespace ProsuperSyncV1
{
    [ServiceContract]
    public interface ISyncService
    {
        [System.ServiceModel.OperationContract]
        byte[] retCadastroArquivo(string xSenha, string xDominio, int xTpArquivo, string xChaveCaixa, int xTpSync, DateTime? xDUpdate, out int xRetNumero, out string xRetTexto);

        [System.ServiceModel.OperationContract]
        Guid? envArqIntegracao(string xSenha, string xDominio, int xIdLoja, int xIdCaixa, string xChave,
            Guid? xId, int xTpLanc, int xTpArqXml, string xArqXml, out string xRetTexto, out int xRetNumero);

        [System.ServiceModel.OperationContract]
        string envArqIntegracaoStr(string xSenha, string xDominio, int xIdLoja, int xIdCaixa, string xChave,
            string xId, int xTpLanc, int xTpArqXml, string xArqXml, out string xRetTexto, out int xRetNumero);

        [System.ServiceModel.OperationContract]
        byte[] retCadastroArquivoStr(string xSenha, string xDominio, int xTpArquivo, string xChaveCaixa,
            int xTpSync, string xDUpdate, out int xRetNumero, out string xRetTexto);

        [System.ServiceModel.OperationContract]
        int retNumCupom(int xTpMov, int xNroCaixa,
            string xSenha, string xDominio, int xIdLoja, int xIdMaster,
            out int xRetNumero, out string xRetTexto);

        [System.ServiceModel.OperationContract]
        System.Data.DataTable retProdutoEstoque(int xIdProduto, string xCodProduto,
            string xSenha, string xDominio, int xIdLoja, int xIdMaster,
            out int xRetNumero, out string xRetTexto);

        [System.ServiceModel.OperationContract]
        void processarRecepcao(Guid? xIdRecepcao);

        [OperationContract]
        int RetornaStatusServico();
    }
}
namespace ProsuperSyncV2
{
    [ServiceContract]
    public interface ISyncService
    {

        [OperationContract]
        int retStatusServico();

        [OperationContract]
        int RetornaStatusServico();

        [OperationContract]
        byte[] RetornaXmlRecepcao(string xTexto);

        [OperationContract]
        byte[] retNNfMovimentacaoAtual(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto);

        [OperationContract]
        byte[] retProdutoEstoque(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto);

        [OperationContract]
        byte[] retEmpresa(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto);

        [OperationContract]
        byte[] envArqColeta(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto);

        [OperationContract]
        byte[] retCadastros(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto);

        [OperationContract]
        byte[] envArqIntegracao(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto);

        [OperationContract]
        byte[] evProcessarFidelidade(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto);

        [OperationContract]
        byte[] retFidelidadePendente(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto);

        [OperationContract]
        byte[] evSalvarPagamentoFinanceiro(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto);

        [OperationContract]
        byte[] evSalvarRevisoesCaixa(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto);

        [OperationContract]
        byte[] evSalvarMovStatus(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto);

        [OperationContract]
        byte[] retMovimentacoes(byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto);
    }
}
