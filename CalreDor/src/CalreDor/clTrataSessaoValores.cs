/*
 * Copies session records and session value records, each given as an XML element, into the
 * database one element at a time. Each element's attributes are read, converted to typed values,
 * and passed to a fresh clDatabase insert call. Both methods report through the inherited
 * RetNumero and RetTexto: 0 with a success text unless an insert reports 1 or an exception is
 * thrown, which sets 1 and the error text.
 */
using System;
using System.Collections.Generic;

using Zenlenex_Framework.Util;

namespace CalreDor
{
    public class clTrataSessaoValores : clPropriedades
    {
        /// <summary>
        /// Every record gets the same company id, company document and xTpLanc from the caller;
        /// only the remaining fields come from the element's attributes.
        /// </summary>
        public void Registro_InserirMovSessao(IEnumerable<System.Xml.Linq.XElement> xMovSessoes, int xEmpresaId, string xEmpresaDoc, int? xTpLanc)
        {
            // An empty sequence never enters the loop, so the caller sees 0 and the success text.
            base.RetNumero = 0;
            base.RetTexto = "Inserido com sucesso";
            
            try
            {
                foreach (var tmpRegistro in xMovSessoes)
                {
                    var tmpPDV = new clDatabase();
                    // A missing attribute is passed as null rather than causing an error; a
                    // present but malformed value depends on Converte.
                    tmpPDV.Inserir_PDVSessao(tmpRegistro.Attribute("mov_idSessao") != null ? Converte.ToGuid(tmpRegistro.Attribute("mov_idSessao").Value) : null, 
                        xEmpresaId, xEmpresaDoc, tmpRegistro.Attribute("cai_numCaixa") != null ? Converte.ToInt(tmpRegistro.Attribute("cai_numCaixa").Value) : (int?)null, tmpRegistro.Attribute("cai_chave") != null ? Converte.ToGuid(tmpRegistro.Attribute("cai_chave").Value) : null,
                        tmpRegistro.Attribute("sys_dInsert") != null ? Converte.ToDate(tmpRegistro.Attribute("sys_dInsert").Value, false) : (DateTime?)null, tmpRegistro.Attribute("sys_idInsert") != null ? Converte.ToInt(tmpRegistro.Attribute("sys_idInsert").Value) : (int?)null, xTpLanc, 
                        tmpRegistro.Attribute("sys_dUpdate") != null ? Converte.ToDate(tmpRegistro.Attribute("sys_dUpdate").Value, false) : (DateTime?)null);

                    // The loop stops at the first insert that reports 1 and copies its message;
                    // records inserted before it are not undone here.
                    if (tmpPDV.RetNumero == 1)
                    {
                        base.RetNumero = tmpPDV.RetNumero;
                        base.RetTexto = tmpPDV.RetTexto;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown by a conversion, also ends the loop and
                // replaces the status.
                base.RetNumero = 1;
                base.RetTexto = ex.Message;
            }
        }

        public void Registro_InserirMovSessaoValores(IEnumerable<System.Xml.Linq.XElement> xMovSessoesValores)
        {
            base.RetNumero = 0;
            base.RetTexto = "Inserido com sucesso";

            try
            {
                foreach (var tmpRegistro in xMovSessoesValores)
                {
                    var tmpPDV = new clDatabase();
                    // mov_vLanc has each dot replaced by a comma before conversion, so "12.50"
                    // reaches Converte.ToDecimal as "12,50".
                    tmpPDV.Inserir_PDVSessaoValores(tmpRegistro.Attribute("mov_idValor") != null ? Converte.ToGuid(tmpRegistro.Attribute("mov_idValor").Value) : null,
                        tmpRegistro.Attribute("mov_idSessao") != null ? Converte.ToGuid(tmpRegistro.Attribute("mov_idSessao").Value) : null, tmpRegistro.Attribute("mov_idPag") != null ? Converte.ToInt(tmpRegistro.Attribute("mov_idPag").Value) : (int?)null,
                        tmpRegistro.Attribute("mov_idOperador") != null ? Converte.ToInt(tmpRegistro.Attribute("mov_idOperador").Value) : (int?)null, tmpRegistro.Attribute("mov_tpLancamento") != null ? Converte.ToInt(tmpRegistro.Attribute("mov_tpLancamento").Value) : (int?)null, 
                        tmpRegistro.Attribute("mov_vLanc") != null ? Converte.ToDecimal(tmpRegistro.Attribute("mov_vLanc").Value.Replace(".", ","), 2) : (decimal?)null, tmpRegistro.Attribute("mov_idResponsavel") != null ? Converte.ToInt(tmpRegistro.Attribute("mov_idResponsavel").Value) : (int?)null,
                        tmpRegistro.Attribute("sys_dInsert") != null ? Converte.ToDate(tmpRegistro.Attribute("sys_dInsert").Value, false) : (DateTime?)null);

                    // Same stop rule as the session loop: earlier value records stay inserted.
                    if (tmpPDV.RetNumero == 1)
                    {
                        base.RetNumero = tmpPDV.RetNumero;
                        base.RetTexto = tmpPDV.RetTexto;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                base.RetNumero = 1;
                base.RetTexto = ex.Message;
            }
        }
    }
}
