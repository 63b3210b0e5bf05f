/*
 * Holds the product and purchase records that IAPService exchanges with native code as JSON. Each
 * property carries a numeric JsonProperty name, so the JSON keys are "1", "2" and so on. The C#
 * property names can change freely, but changing a PropertyName breaks the match with the JSON the
 * native side produces or reads.
 */
using Dalrovik.Platform.Core;

namespace Dalrovik.Platform.IAP {
	public sealed class Product {
		public Product() {
		}

		[Newtonsoft.Json.JsonProperty( PropertyName = "1" )]
		public string ProductName { get; set; }

		[Newtonsoft.Json.JsonProperty( PropertyName = "2" )]
		public string ProductId { get; set; }

		[Newtonsoft.Json.JsonProperty( PropertyName = "3" )]
		public float Price { get; set; }

		[Newtonsoft.Json.JsonProperty( PropertyName = "4" )]
		public string CurrencyCode { get; set; }

		[Newtonsoft.Json.JsonProperty( PropertyName = "5" )]
		public string PriceString { get; set; }

		[Newtonsoft.Json.JsonProperty( PropertyName = "6" )]
		public string Title { get; set; }

		[Newtonsoft.Json.JsonProperty( PropertyName = "7" )]
		public string Description { get; set; }
	}

	/// <summary>
	/// Serialized as a list by SetPlatformProductDescription; Type is written as its enum value,
	/// which Json.NET emits as a number by default.
	/// </summary>
	public sealed class ProductDescription {
		public ProductDescription( string shortName,
		                           string productId,
		                           ProductType type ) {
			ShortName = shortName;
			ProductId = productId;
			Type = type;
		}

		[Newtonsoft.Json.JsonProperty( PropertyName = "1" )]
		public string ShortName { get; set; }

		[Newtonsoft.Json.JsonProperty( PropertyName = "2" )]
		public string ProductId { get; set; }

		[Newtonsoft.Json.JsonProperty( PropertyName = "3" )]
		public ProductType Type { get; set; }
	}

	public sealed class PurchasedProduct {
		public PurchasedProduct() {
		}

		[Newtonsoft.Json.JsonProperty( PropertyName = "1" )]
		public string ProductName { get; set; }

		[Newtonsoft.Json.JsonProperty( PropertyName = "2" )]
		public string JsonReceiptData { get; set;}

		[Newtonsoft.Json.JsonProperty( PropertyName = "3" )]
		public bool IsSandbox { get; set; }
	}
}
