/*
 * Turns a JSON text whose root object holds an "Urunler" array into a list of Urunler objects by
 * converting each array element in turn.
 */
using System;
using System.Collections.Generic;
using System.Media;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace telmeTia
{
    public class JsonHandler
    {
        public static List<Urunler> GetProductListFromJson(string json)
        {
            List<Urunler> urunler = new List<Urunler>();

            try
            {
                // Parse the JSON
                var data = JsonConvert.DeserializeObject<JObject>(json);
                var urunArray = data.Value<JArray>("Urunler");

                // Deserialize each product
                foreach (var item in urunArray)
                {
                    var urun = item.ToObject<Urunler>();
                    urunler.Add(urun);
                }
                return urunler;
            }
            catch (Exception ex)
            {
                // Any parse or conversion error is rethrown as a plain Exception that carries only
                // the inner message after "Hata: ", so the original exception type and stack trace
                // are lost.
                throw new Exception("Hata: " + ex.Message);

            }
        }
    }
}
