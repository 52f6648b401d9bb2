/*
 * Gives typed, assembly-internal access to the resources embedded under the name
 * SolroNex.Properties.Resources. ResourceManager creates its manager on first read and caches it
 * in a static field, and Culture stores a culture override in a second static field. Both are
 * static, so one manager and one culture setting serve the whole assembly.
 */
using System.Diagnostics;
using System.Resources;
using System.Globalization;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace SolroNex.Properties
{
    /// <summary>
    /// Strongly typed access to the embedded resources named SolroNex.Properties.Resources.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), global::System.Diagnostics.DebuggerNonUserCodeAttribute(), global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        private static System.Globalization.CultureInfo resourceCulture;

        /// <summary>
        /// The internal empty constructor keeps code outside the assembly from creating the class,
        /// and this attribute hides the warning that nothing calls it.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // The check is not locked, so two threads can each create a manager at once; the
                // later assignment wins, and both load the same resources.
                if ((resourceMan == null))
                {
                    // The base name must equal the embedded resource's full name, or lookups
                    // through this manager find nothing.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SolroNex.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                // Stays null until set; nothing here reads it apart from this getter.
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
    }
}
