/*
 * One application profile, as Profile.ini holds it. The combo box shows it by name, and the
 * profile's folder is named after it.
 */
namespace Mediator
{
    public class GameProfile
    {
        public string name;
        public string nameModule;
        public string path;
        public string pathDll;
        public string namePreset;

        public override string ToString()
        {
            return name;
        }
    }
}
