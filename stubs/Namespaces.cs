// Stand-ins for two namespaces that the game's scripts import and call nothing from: the standard
// assets' car controller and Unity's ads.
namespace UnityStandardAssets.Vehicles.Car
{
}

namespace UnityEngine.Advertisements
{
}
