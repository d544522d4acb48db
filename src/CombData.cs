/*
 * Holds one preverify executable path with the classpath it uses.
 */
using System;

namespace PreverifyAndJam
{
    // preverify.exeとそのclasspathの組
    [Serializable()]
    public struct CombData
    {
        public string preverify;
        public string classpath;
    }
}
