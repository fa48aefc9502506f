using System.Collections.Generic;

namespace Elravan.Payments
{
	/// <summary>
	/// A store product: its id and, once the store has answered, its price (hundredths of the
	/// currency unit), currency and price text.
	/// </summary>
	public class InAppItem
	{
		public InAppItem(string productId)
		{
			ProductId = productId;
		}

		public string ProductId { get; private set; }
		public long Price { get; set; }
		public string Currency { get; set; }
		public string PriceLabel { get; set; }
	}

	/// <summary>
	/// Extra parameters sent with a payment.
	/// </summary>
	public interface IAdditionalParamsProvider
	{
		Dictionary<string, string> GetParams(params object[] args);
	}
}
