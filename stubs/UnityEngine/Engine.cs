// Stand-in for the Unity engine (UnityEngine.dll): only the members the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    // ---------------------------------------------------------------- coroutines / web
    public class YieldInstruction { }
    public sealed class Coroutine : YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction { public WaitForSeconds(float seconds) => throw null; }
    public sealed class WaitForEndOfFrame : YieldInstruction { public WaitForEndOfFrame() => throw null; }

}
