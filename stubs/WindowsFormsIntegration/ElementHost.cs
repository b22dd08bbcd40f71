/*
 * Stand-in for WPF's WindowsFormsIntegration assembly, which Mono does not have. The Mediator
 * window holds an ElementHost field, so it cannot load under Mono without an assembly of this
 * name. This is a plain control that hosts nothing; the Offline Preview, which needs WPF, does
 * not open under Mono. Found at run time through MONO_PATH; Mediator compiles against the real
 * assembly.
 */
namespace System.Windows.Forms.Integration
{
    public class ElementHost : Control
    {
    }
}
