/*
 * Forwards an image-pick request with its maximum count to the native pickImageC function.
 */
using System.Runtime.InteropServices;
using UnityEngine;

public static class TZImageBridge
{
    [DllImport("__Internal", EntryPoint = "pickImageC")]
    private static extern void pickImageC(int maxNum);

    public static void pickImage(int maxNum)
    {
        pickImageC(maxNum);
    }
}
