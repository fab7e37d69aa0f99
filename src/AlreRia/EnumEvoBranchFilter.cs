/*
 * Declares a COM-visible enumeration that is passed as the first argument of SetEvoBranchContext.
 */
namespace AlreRia
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.InteropServices;

    [Guid("6DD55106-9F5B-4C6B-98D8-6AC39038C12B"), TypeIdentifier("61745ff2-2bad-4cc0-8641-c606f21b2e14", "AlreRia.EnumEvoBranchFilter")]
    public enum EnumEvoBranchFilter
    {
        /// <summary>
        /// Members take the implicit values 0 through 3, in declaration order.
        /// </summary>
        AllBranches,
        GlobalOnly,
        BranchOnly,
        GlobalAndBranchOnly
    }
}
