using System;

namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// Indicates that compiler support for a particular feature is required for
    /// the location where this attribute is applied.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    internal sealed class CompilerFeatureRequiredAttribute : Attribute
    {
        /// <summary>
        /// Creates a new instance of the <see cref="CompilerFeatureRequiredAttribute"/> type.
        /// </summary>
        /// <param name="featureName">The name of the compiler feature.</param>
        /// <remarks>
        /// Refer to <see href="https://github.com/dotnet/csharplang/tree/master/meetings/2021/LDM-2021-05-03#language-versioning-and-compiler-features"/> for more information.
        /// </remarks>
        public CompilerFeatureRequiredAttribute(string featureName) => FeatureName = featureName;
        /// <summary>
        /// The two constants are the feature names the compiler writes into this attribute when it
        /// emits it.
        /// </summary>
        public const string RefStructs = nameof(RefStructs);
        public const string RequiredMembers = nameof(RequiredMembers);
        public string FeatureName { get; }
        /// <summary>
        /// When true, a compiler that does not know the feature may still use the marked member.
        /// </summary>
        public bool IsOptional { get; set; }
    }

    [AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false, Inherited = false)]
    internal sealed class CallerArgumentExpressionAttribute : Attribute
    {
        public CallerArgumentExpressionAttribute(string parameterName) => ParameterName = parameterName;
        public string ParameterName { get; }
    }
}
