/// <summary>
/// Serializable record holding an in-app offer's heading, price and currency text.
/// </summary>
[System.Serializable]
public class InAppDataLayout
{
    public string Heading;
    public string Price;
    public string CurrencyToGain;
}
