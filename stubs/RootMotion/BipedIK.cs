// Stand-in for RootMotion's Final IK: BipedIK as a plain Behaviour that can be switched on and off.
using UnityEngine;

namespace RootMotion.FinalIK
{
    public class BipedIK : Behaviour
    {
    }
}
