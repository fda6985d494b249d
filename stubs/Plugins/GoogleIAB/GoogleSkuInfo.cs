// Stand-in for the Prime31 Google IAB plug-in (GoogleSkuInfo): the details of one product on Google Play.
// The game only passes the list of them on.
public class GoogleSkuInfo
{
}
