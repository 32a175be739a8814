// Stand-in for the Unibill billing plug-in (billing service): an item the store sells.
public class PurchasableItem
{
    internal PurchasableItem(string id)
    {
        Id = id;
    }

    public string Id { get; private set; }
}
