// Stand-in for the Bugly crash reporter's start-up component: it reports nothing.
using UnityEngine;

public class BuglyInit : MonoBehaviour
{
}
