/*
 * Fetches the product list over HTTP with a new HttpClient for each call and returns the response
 * body as text; a non-success status returns a message string instead, and network exceptions
 * reach the awaiting caller.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace telmeTia
{
    public class ProductManager
    {
        private readonly string ApiUrl = "https://renrelix.example/tum_Urunler.php";

        public async Task<string> GetProductsAsync()
        {
            using (var client = new HttpClient())
            {
                var response = await client.GetAsync(ApiUrl);
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsStringAsync();
                }
                else
                {
                    return $"API request failed with status code: {response.StatusCode}";
                }
            }
        }
    }
}
