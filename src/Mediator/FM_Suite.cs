/*
 * The tab page of one effect suite with the tab control on it, and the tab page of each of its
 * shaders, as init builds them.
 */
using System.Collections.Generic;
using MetroFramework.Controls;

namespace Mediator
{
    public class FM_Suite
    {
        public MetroTabPage fm_Suite;
        public MetroTabControl fm_Suite_Control;
        public List<FM_Suite_Shader> fm_Suite_Shaders = new List<FM_Suite_Shader>();
    }

    public class FM_Suite_Shader
    {
        public MetroTabPage fm_Suite_Shader;
    }
}
