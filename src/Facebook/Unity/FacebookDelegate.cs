using System;
using System.Linq;

namespace Facebook.Unity
{
    /// <summary>
    /// Generic Delegate to handle callbacks from the Facebook SDK 
    /// </summary>
    public delegate void FacebookDelegate<T>(T result) where T : IResult;
}
