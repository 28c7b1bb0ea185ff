/*
 * Pairs a foreman instance id with the GLoader used for it.
 */
using FairyGUI;

namespace EducationUI
{
    class TeamForemanObject
    {
        public int foremanInstanceId;
        public GLoader loader;
    }
}
