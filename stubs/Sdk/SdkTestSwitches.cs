// Not part of any SDK: the switches a test flips to make the billing and ad stand-ins answer yes.
// Both are false (unpaid, no video) unless a test sets them; nothing in src/ or host/ does.

public static class SdkTestSwitches
{
    // Billing (Payment, GMGSDK.DoCharge, the Java billing plug-in) answers paid.
    public static bool Paid;

    // GMGSDK.ShowAdAndVideo answers that the video was watched to the end.
    public static bool VideoWatched;
}
