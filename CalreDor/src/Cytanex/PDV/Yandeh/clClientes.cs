/*
 * Turns an XML element of customer fields into the JSON text of a person record.
 * Registro_RetornaJsonCliente reads named child elements and mixes them with fixed values. It
 * nests the one-element contacts and addresses arrays that two helpers build from the same
 * element. The credit limit comes back as JSON text and is parsed into an object. The remaining
 * helpers build payment method, custom attribute, invoice and item JSON text from fixed values
 * only and read no input.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Zenlenex_Framework;
using Zenlenex_Framework.Util;
using System;
using System.Xml.Linq;

namespace Cytanex.PDV.Yandeh
{
    public class clClientes
    {



        /// <summary>
        /// A missing child element yields null through ?. before Converte.CString is called. The
        /// result is the JObject's default ToString output, which is indented JSON.
        /// </summary>
        public string Registro_RetornaJsonCliente(XElement xParametros)
        {
            dynamic person = new Newtonsoft.Json.Linq.JObject();

            person.type = "person";

            // Only trailing spaces are removed from name and trademark, while taxvat is trimmed on
            // both sides, so " Ana " becomes " Ana".
            person.name = Converte.CString(xParametros.Element("name")?.Value).TrimEnd();

            person.customer_group = "Cytanex";

            person.trademark = Converte.CString(xParametros.Element("trademark")?.Value).TrimEnd();

            person.taxvat = Converte.CString(xParametros.Element("taxvat")?.Value).Trim();

            person.date_of_birth = "1999-01-01";

            person.gender = "male";

            // The key is written only when the element has text. An absent or empty state_registry
            // leaves no state_registry property at all, rather than an empty string.
            if (!string.IsNullOrEmpty(Converte.CString(xParametros.Element("state_registry")?.Value)))
            {
                person.state_registry = Converte.CString(xParametros.Element("state_registry")?.Value);
            }

            person.contacts = Registro_RetornaJsonContacts(xParametros);

            person.addresses = Registro_RetornaJsonAddress(xParametros);

            person.status = xParametros.Element("status")?.Value;

            person.is_supplier = true;

            person.mcc_code = 0;

            person.transaction_tax = 0.00;

            // The helper returns text, which is parsed back so credit_limit is emitted as a
            // nested object.
            person.credit_limit = JObject.Parse(Registro_RetornaJsonCreditLimit());



            return person.ToString();
        }


        /// <summary>
        /// Returns a JArray typed as Object, so the dynamic assignment in
        /// Registro_RetornaJsonCliente stores it as a nested array. The name here is copied
        /// untrimmed, unlike the person name.
        /// </summary>
        private Object Registro_RetornaJsonContacts(XElement xParametros)
        {
            JArray sb_array_contacts = new JArray();
            dynamic contacts = new Newtonsoft.Json.Linq.JObject();

            contacts.contact_type = "administrative";

            contacts.name = xParametros.Element("name")?.Value;

            contacts.email = Converte.CString(xParametros.Element("email")?.Value).Trim();

            contacts.mobile_whatsapp = false;

            // is_default is the string "true" here, while the address helper sets a boolean true.
            contacts.is_default = "true";

            sb_array_contacts.Add(contacts);

            return sb_array_contacts;
        }

        private Object Registro_RetornaJsonAddress(XElement xParametros)
        {
            JArray sb_array_addresses = new JArray();
            dynamic addresses = new Newtonsoft.Json.Linq.JObject();

            addresses.address_type = "shipping";

            addresses.address = xParametros.Element("address")?.Value;

            addresses.address_number = xParametros.Element("address_number")?.Value;

            addresses.neighborhood = xParametros.Element("neighborhood")?.Value;

            addresses.zipcode = Converte.CString(xParametros.Element("zipcode")?.Value).Trim();

            addresses.city = xParametros.Element("city")?.Value;

            addresses.state = xParametros.Element("state")?.Value;

            addresses.country = "BR";

            addresses.is_default = true;

            sb_array_addresses.Add(addresses);

            return sb_array_addresses;
        }

        private string Registro_RetornaJsonCreditLimit()
        {
            dynamic credit_limit = new Newtonsoft.Json.Linq.JObject();

            credit_limit.manage_credit_limit = true;

            credit_limit.credit_amount = 0;

            credit_limit.remaining_credit = 0;

            return credit_limit.ToString();
        }

        private string Registro_RetornaJsonPaymentsMethods()
        {
            dynamic payment_methods = new Newtonsoft.Json.Linq.JObject();

            payment_methods.title = "Dinheiro";

            // The JArray constructor wraps the single string, giving ["A Vista"].
            payment_methods.payment_options = new JArray("A Vista");

            payment_methods.min_amount = 0.00;

            payment_methods.max_amount = 9999999.99;

            return payment_methods.ToString();
        }

        private string Registro_RetornaJsonCustomAttributes()
        {
            dynamic custom_attributes = new Newtonsoft.Json.Linq.JObject();

            custom_attributes.attribute_code = "code";

            custom_attributes.value = 111111;

            return custom_attributes.ToString();
        }

        private string Registro_RetornaJsonInvoice()
        {
            dynamic invoice = new Newtonsoft.Json.Linq.JObject();

            invoice.number = 1599;
            invoice.series = 1;
            invoice.created_at = "string";
            invoice.access_key = "string";
            invoice.discount_amount = 0;
            invoice.total_amount = 0;
            // The item text is added as one string element of the array, not parsed into an object
            // as credit_limit is.
            invoice.items = new JArray(Registro_RetornaJsonItems());

            return invoice.ToString();
        }

        private string Registro_RetornaJsonItems()
        {
            dynamic items = new Newtonsoft.Json.Linq.JObject();

            items.ean = "string";
            items.name = "string";
            items.qty = 0;
            items.unit = "UN";
            items.price = 0;

            return items.ToString();
        }
    }
}
