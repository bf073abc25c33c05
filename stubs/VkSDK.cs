// Plain stand-in of the VK ad SDK: no ad is shown; whether one could be is a public field.
public class VkSDK
{
    public static bool OpenAd = true;

    public static VkSDK Instance { get; } = new VkSDK();

    public bool AdReady = true;

    public bool CanShowAD() { return AdReady; }
}
