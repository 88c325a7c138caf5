// Stand-in for Spring.Core's RequiredAttribute, which no registry here serves: a plain marker on a
// property that must be set; no Spring container runs in this program.
using System;

namespace Spring.Objects.Factory.Attributes {
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method)]
    public class RequiredAttribute : Attribute {
    }
}
