/*
 * Builds a sell-out record as a JSON string from an XML parameter element. The public method
 * copies header fields one by one, then hands the items element and the pag element to private
 * helpers that each return a JArray. The payments helper calls the installments helper once per
 * payment and passes it the checkout number parsed from the header. Numeric text has its dots
 * swapped for commas before decimal conversion, so "12.50" reaches CDecimal as "12,50".
 */
using Newtonsoft.Json.Linq;
using System.Xml.Linq;

namespace Cytanex.PDV.Yandeh
{
	public class clSellsOut
	{
		/// <summary>
		/// Expects child elements named after the JSON keys. Fields copied without a check still
		/// appear in the output when their element is absent, with a null value.
		/// </summary>
		public string Registro_RetornaJsonSellOut(XElement xParametros)
		{
			dynamic json = new JObject();
			json.id = xParametros.Element("id")?.Value;
			json.sellout_timestamp = Zenlenex_Framework.Util.Converte.CDate(xParametros.Element("sellin_timestamp")?.Value, false).ToString("yyyy-MM-ddTHH:mm:ss");
			json.store_taxpayer_id = xParametros.Element("store_taxpayer_id")?.Value;
			// Optional fields like this one are added only when the element has non-empty text, so
			// the key is left out of the JSON instead of being written as null or empty.
			if (!string.IsNullOrEmpty(xParametros.Element("buyer_taxpayer_id")?.Value))
				json.buyer_taxpayer_id = xParametros.Element("buyer_taxpayer_id")?.Value;
			json.checkout_id = xParametros.Element("checkout_id")?.Value;
			if (!string.IsNullOrEmpty(xParametros.Element("receipt_number")?.Value))
				json.receipt_number = xParametros.Element("receipt_number")?.Value;
			json.receipt_series_number = xParametros.Element("receipt_series_number")?.Value;
			if (!string.IsNullOrEmpty(xParametros.Element("coo")?.Value))
				json.coo = xParametros.Element("coo")?.Value;
			if (!string.IsNullOrEmpty(xParametros.Element("nfe_access_key")?.Value))
				json.nfe_access_key = xParametros.Element("nfe_access_key")?.Value;
			if (!string.IsNullOrEmpty(xParametros.Element("device_id")?.Value))
				json.device_id = xParametros.Element("device_id")?.Value;
			json.seller_id = xParametros.Element("seller_id")?.Value;
			json.sales_addition = Zenlenex_Framework.Util.Converte.CDecimal(xParametros.Element("sales_addition")?.Value.Replace(".", ","), 2);
			json.sales_discount = Zenlenex_Framework.Util.Converte.CDecimal(xParametros.Element("sales_discount")?.Value.Replace(".", ","), 2);
			json.cancellation_flag = xParametros.Element("cancellation_flag")?.Value;
			json.operation = xParametros.Element("operation")?.Value;
			json.transaction_type = xParametros.Element("transaction_type")?.Value;
			json.items = Registro_RetornaJsonItems(xParametros.Element("items"));
			json.frete = Zenlenex_Framework.Util.Converte.CDecimal(xParametros.Element("frete")?.Value.Replace(".", ","), 2);
			json.tipo = xParametros.Element("tipo")?.Value;
			// The payment term given to every installment is checkout_id converted to an integer,
			// not a value from the payment itself.
			json.payment = Registro_RetornaJsonPayments(xParametros.Element("pag"), Zenlenex_Framework.Util.Converte.CInt(xParametros.Element("checkout_id")?.Value));
			json.origem_coleta = xParametros.Element("origem_coleta")?.Value;
			json.nome_operador = xParametros.Element("nome_operador")?.Value;
			json.nome_vendedor = xParametros.Element("nome_vendedor")?.Value;
			json.total = Zenlenex_Framework.Util.Converte.CDecimal(xParametros.Element("total")?.Value.Replace(".", ","), 2);
			// Newtonsoft's default ToString gives indented JSON, not a compact string.
			return json.ToString();
		}

		/// <summary>
		/// Returns an empty array when there is no pag element, so the payment key is still written
		/// as [].
		/// </summary>
		private object Registro_RetornaJsonPayments(XElement xParametros, int xCaixa)
		{
			JArray jsonVendas = new JArray();
			if (xParametros == null) return jsonVendas;

			foreach (XElement xPayments in xParametros.Elements("detPag"))
			{
				dynamic jsonPayments = new JObject();
				jsonPayments.payment_id = xPayments.Attribute("idMov")?.Value;

				// Maps the tPag code to a method name: 1 is Dinheiro, 2 Cheque, 3 Credito and 4
				// Debito. Any other value falls to Outros. Every branch sets the condition to A
				// Vista.
				switch (Zenlenex_Framework.Util.Converte.CInt(xPayments.Element("tPag")?.Value))
				{
					case 1:
						jsonPayments.method = "Dinheiro";
						jsonPayments.condition = "A Vista";
						break;
					case 2:
						jsonPayments.method = "Cheque";
						jsonPayments.condition = "A Vista";
						break;
					case 3:
						jsonPayments.method = "Credito";
						jsonPayments.condition = "A Vista";
						break;
					case 4:
						jsonPayments.method = "Debito";
						jsonPayments.condition = "A Vista";
						break;
					default:
						jsonPayments.method = "Outros";
						jsonPayments.condition = "A Vista";
						break;
				}

				// Both the payment and its installment take their payment_id from the idMov
				// attribute, which links the two in the output.
				jsonPayments.installments = Registro_RetornaJsonInstallments(xPayments.Element("vPag")?.Value, xCaixa, xPayments.Attribute("idMov")?.Value);
				jsonVendas.Add(jsonPayments);
			}
			return jsonVendas;
		}

		/// <summary>
		/// Always returns a one-element array. That single installment is numbered 1 and carries
		/// the full vPag amount, so a payment of 100.00 gives one installment of 100,00.
		/// </summary>
		private object Registro_RetornaJsonInstallments(string xVPag, int xCaixa, string xIdPayments)
		{
			JArray jsonInstallments = new JArray();
			dynamic jsonInstallment = new JObject();

			jsonInstallment.payment_id = xIdPayments;
			jsonInstallment.installment_number = 1;
			jsonInstallment.amount = Zenlenex_Framework.Util.Converte.CDecimal(xVPag.Replace(".", ","), 2);
			jsonInstallment.payment_term = xCaixa;
			jsonInstallments.Add(jsonInstallment);

			return jsonInstallments;
		}

		/// <summary>
		/// Reads every child of the items element whatever its name, giving one JSON object per
		/// child in document order.
		/// </summary>
		private object Registro_RetornaJsonItems(XElement xParametros)
		{
			JArray jsonVendas = new JArray();
			foreach (XElement xItems in xParametros.Elements())
			{
				dynamic jsonVenda = new JObject();
				// The code is always written, after trimming, while sku and manufacturer_code are
				// added only when present and non-empty.
				jsonVenda.code = Zenlenex_Framework.Util.Converte.CString(xItems.Element("code")?.Value).Trim();

				if (!string.IsNullOrEmpty(xItems.Element("sku")?.Value))
					jsonVenda.sku = Zenlenex_Framework.Util.Converte.CString(xItems.Element("sku")?.Value).Trim();
				if (!string.IsNullOrEmpty(xItems.Element("manufacturer_code")?.Value))
					jsonVenda.manufacturer_code = Zenlenex_Framework.Util.Converte.CString(xItems.Element("manufacturer_code")?.Value).Trim();

				jsonVenda.description = xItems.Element("description")?.Value;
				// Quantity is converted with 3 instead of the 2 used for the money fields, so
				// fractional quantities such as 1.250 keep their third digit.
				jsonVenda.quantity = Zenlenex_Framework.Util.Converte.CDecimal(xItems.Element("quantity")?.Value.Replace(".", ","), 3);
				jsonVenda.measurement_unit = Zenlenex_Framework.Util.Converte.CString(xItems.Element("measurement_unit")?.Value).Trim();
				jsonVenda.unit_value = Zenlenex_Framework.Util.Converte.CDecimal(xItems.Element("unit_value")?.Value.Replace(".", ","), 2);
				jsonVenda.item_discount = Zenlenex_Framework.Util.Converte.CDecimal(xItems.Element("item_discount")?.Value.Replace(".", ","), 2);
				jsonVenda.item_addition = Zenlenex_Framework.Util.Converte.CDecimal(xItems.Element("item_addition")?.Value.Replace(".", ","), 2);
				jsonVenda.cancellation_flag = xItems.Element("cancellation_flag")?.Value;
				jsonVenda.icms = Zenlenex_Framework.Util.Converte.CDecimal(xItems.Element("icms")?.Value.Replace(".", ","), 2);
				jsonVenda.ipi = Zenlenex_Framework.Util.Converte.CDecimal(xItems.Element("ipi")?.Value.Replace(".", ","), 2);
				jsonVenda.pis = Zenlenex_Framework.Util.Converte.CDecimal(xItems.Element("pis")?.Value.Replace(".", ","), 2);
				jsonVenda.cofins = Zenlenex_Framework.Util.Converte.CDecimal(xItems.Element("cofins")?.Value.Replace(".", ","), 2);
				jsonVenda.frete = Zenlenex_Framework.Util.Converte.CDecimal(xItems.Element("frete")?.Value.Replace(".", ","), 2);
				// The cfop is converted to an integer rather than a decimal, even though it goes
				// through the same dot-to-comma swap.
				jsonVenda.cfop = Zenlenex_Framework.Util.Converte.CInt(xItems.Element("cfop")?.Value.Replace(".", ","));

				jsonVendas.Add(jsonVenda);
			}
			return jsonVendas;
		}
	}
}
