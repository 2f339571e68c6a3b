// Stand-in for the Unity engine: receipt validation of Unity IAP, which the code only declares.
namespace UnityEngine.Purchasing.Security
{
    public class CrossPlatformValidator
    {
    }
}
