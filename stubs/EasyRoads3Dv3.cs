// Stand-in for EasyRoads3Dv3, a third-party road asset: an empty namespace for GameController's using.
namespace EasyRoads3Dv3
{
}
