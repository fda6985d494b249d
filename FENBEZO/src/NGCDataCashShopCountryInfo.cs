using System;

[Serializable]
public class NGCDataCashShopCountryInfo
{
	public string countryCode;
	public string currencyCode;
}
