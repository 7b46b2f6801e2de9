// Stand-in for the maker's annotation package (Sytazo.Diagnostics.Annotations), which no registry here
// serves: the three marker attributes the library's code is annotated with, with no members.
using System;

namespace Sytazo.Diagnostics.Annotations
{
    /// <summary>Marks a type or member as part of the public surface, even when nothing in the library uses it.</summary>
    internal sealed class PublicAPIAttribute : Attribute
    {
    }

    /// <summary>Marks a member that is used only by callers outside the library.</summary>
    internal sealed class UsedImplicitlyAttribute : Attribute
    {
    }

    /// <summary>Marks a value that is never null.</summary>
    internal sealed class NotNullAttribute : Attribute
    {
    }
}
