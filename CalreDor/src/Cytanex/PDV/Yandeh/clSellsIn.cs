/*
 * Converts one purchase record, given as an XML element, into a JSON string. The public method
 * copies header fields into a JObject in a fixed order and has each helper build one nested array:
 * one item per child of the items element, and a payment whose single installment carries the net
 * total. Numeric text has its dots replaced by commas before being passed to Converte.
 */
using Newtonsoft.Json.Linq;
using Zenlenex_Framework.Util;
using System;
using System.Xml.Linq;

namespace Cytanex.PDV.Yandeh
{
	public class clSellsIn
	{
		public string Registro_RetornaJsonSellsIn(XElement xParametros)
		{
			// Assigning a member on the dynamic JObject adds a property, so the JSON keeps this
			// assignment order.
			dynamic token = new JObject();
			token.id = xParametros.Element("id")?.Value;
			// In this format string the T is copied literally, which gives ISO-style text such as
			// 2020-05-01T14:30:00.
			token.sellin_timestamp = Converte.CDate(xParametros.Element("sellin_timestamp")?.Value, false).ToString("yyyy-MM-ddTHH:mm:ss");
			token.store_taxpayer_id = xParametros.Element("store_taxpayer_id")?.Value;
			token.seller_id = xParametros.Element("seller_id")?.Value;
			token.nfe_number = Converte.CInt(xParametros.Element("nfe_number")?.Value);
			token.nfe_series_number = Converte.CInt(xParametros.Element("nfe_series_number")?.Value);
			token.nfe_access_key = xParametros.Element("nfe_access_key")?.Value;
			token.supplier_taxpayer_id = xParametros.Element("supplier_taxpayer_id")?.Value;
			// If the element is missing, ?. skips both Value and Replace, so Converte receives
			// null rather than throwing.
			token.sales_addition = Converte.CDecimal(xParametros.Element("sales_addition")?.Value.Replace(".", ","), 2);
			token.sales_discount = Converte.CDecimal(xParametros.Element("sales_discount")?.Value.Replace(".", ","), 2);
			token.gross_total = Converte.CDecimal(xParametros.Element("gross_total")?.Value.Replace(".", ","), 2);
			token.net_total = Converte.CDecimal(xParametros.Element("net_total")?.Value.Replace(".", ","), 2);
			token.cancellation_flag = xParametros.Element("cancellation_flag")?.Value;
			token.items = Registro_RetornaJsonItems(xParametros.Element("items"));
			token.icms = Converte.CDecimal(xParametros.Element("icms")?.Value.Replace(".", ","), 2);
			token.ipi = Converte.CDecimal(xParametros.Element("ipi")?.Value.Replace(".", ","), 2);
			token.freight_price = Converte.CDecimal(xParametros.Element("freight_price")?.Value.Replace(".", ","), 2);
			token.insurance_price = Converte.CDecimal(xParametros.Element("insurance_price")?.Value.Replace(".", ","), 2);
			token.other_expenses = Converte.CDecimal(xParametros.Element("other_expenses")?.Value.Replace(".", ","), 2);
			// The net_total text is parsed a second time here, so the single payment amount always
			// matches the net total above.
			token.payment = Registro_RetornaJsonPayments(Converte.CDecimal(xParametros.Element("net_total")?.Value.Replace(".", ","), 2));
			// Newtonsoft's ToString with no arguments writes indented JSON.
			return token.ToString();
		}

		private dynamic Registro_RetornaJsonPayments(decimal? xValorTotal)
		{
			dynamic arrayPayments = new JArray();
			// If the parsed total has no value, the payment list is sent as an empty array.
			if (!xValorTotal.HasValue)
				return arrayPayments;

			dynamic tokenPayments = new JObject();
			tokenPayments.method = "Outros";
			tokenPayments.condition = "A Vista";
			tokenPayments.installments = Registro_RetornaJsonInstallments(xValorTotal);
			arrayPayments.Add(tokenPayments);
			return arrayPayments;
		}

		/// <summary>
		/// Always returns exactly one installment numbered 1 for the whole amount, with
		/// payment_term fixed at 1.
		/// </summary>
		private dynamic Registro_RetornaJsonInstallments(decimal? xValorTotal)
		{
			dynamic arrayInstallments = new JArray();
			dynamic tokenInstallments = new JObject();
			tokenInstallments.installment_number = 1;
			tokenInstallments.amount = xValorTotal;
			tokenInstallments.payment_term = 1;
			arrayInstallments.Add(tokenInstallments);
			return arrayInstallments;
		}

		private dynamic Registro_RetornaJsonItems(XElement xParametros)
		{
			dynamic arrayItems = new JArray();
			
			// Every child element becomes an item, whatever its name.
			foreach (XElement oItens in xParametros.Elements())
			{
				dynamic tokenItens = new JObject();
				tokenItens.code = Converte.CString(oItens.Element("code")?.Value).Trim();
				// A missing or empty ean becomes the literal "SEM GTIN"; only a present value is
				// trimmed.
				tokenItens.ean = string.IsNullOrEmpty(Converte.CString(oItens.Element("ean")?.Value)) ? "SEM GTIN" : Converte.CString(oItens.Element("ean")?.Value).Trim();
				tokenItens.description = Converte.CString(oItens.Element("description")?.Value);
				tokenItens.quantity = Converte.CDecimal(oItens.Element("quantity")?.Value.Replace(".", ","), 3);
				tokenItens.unit_value = Converte.CDecimal(oItens.Element("unit_value")?.Value.Replace(".", ","), 3);
				tokenItens.discount = Converte.CDecimal(oItens.Element("discount")?.Value.Replace(".", ","), 3);
				// ICMS-ST is folded into addition. For example, an addition of 1.50 and an icms_st
				// of 0.25 give 1.75.
				tokenItens.addition = Converte.CDecimal(oItens.Element("addition")?.Value.Replace(".", ","), 3) + Converte.CDecimal(oItens.Element("icms_st")?.Value.Replace(".", ","), 3);
				tokenItens.gross_total = Converte.CDecimal(oItens.Element("gross_total")?.Value.Replace(".", ","), 3);
				tokenItens.net_total = Converte.CDecimal(oItens.Element("net_total")?.Value.Replace(".", ","), 3);
				tokenItens.measurement_unit = oItens.Element("measurement_unit")?.Value;
				tokenItens.icms = Converte.CDecimal(oItens.Element("icms")?.Value.Replace(".", ","), 3);
				tokenItens.ipi = Converte.CDecimal(oItens.Element("ipi")?.Value.Replace(".", ","), 3);
				tokenItens.pis = Converte.CDecimal(oItens.Element("pis")?.Value.Replace(".", ","), 3);
				tokenItens.cofins = Converte.CDecimal(oItens.Element("cofins")?.Value.Replace(".", ","), 3);
				arrayItems.Add(tokenItens);
			}

			return arrayItems;
		}
	}
}
