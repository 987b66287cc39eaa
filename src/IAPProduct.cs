/// <summary>
/// A product as the store lists it: the store's product id (the IAP data's iap_id), its title, its
/// price text, its description and the currency code of that price.
/// </summary>
public class IAPProduct
{
    public string productId;
    public string title;
    public string price;
    public string description;
    public string currencyCode;

    public IAPProduct(string productId, string title, string price, string description, string currencyCode)
    {
        this.productId = productId;
        this.title = title;
        this.price = price;
        this.description = description;
        this.currencyCode = currencyCode;
    }

    public override string ToString()
    {
        return string.Format("<IAPProduct> productId: {0}, title: {1}, price: {2}, description: {3}, currencyCode: {4}",
            productId, title, price, description, currencyCode);
    }
}
