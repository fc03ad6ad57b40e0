/*
 * Enum types that name input masks for date pickers and text boxes, plus the allowed character
 * kinds for text entry.
 */
namespace Cytanex.PDV.WPF.Style {
    /* ***********************************************************************************************************
     * ESSE ARQUIVO DEVE TER TODOS OS ENUMERADORES UTILIZADOS (UTILIZADO) NO CYTANEX.PDV.WPF
     * ***********************************************************************************************************/

    public enum DatePickerMask {
        Data,
        DataHora
    }

    public enum TextBoxMask {
        CEP,
        CpfCnpj,
        CNPJ,
        Data,
        DDMMAA,
        MesAno,
        DataHora,
        HHMM,
        Telefone,
        Numero,
        IP,
        Nenhum,
        Personalizado
    }

    public enum TextTpEntrada {
        Numerico = 1,
        Alfabetico = 2,
        AlfaNumerico = 3,
        Todos = 7
    }
}
