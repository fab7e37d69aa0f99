/*
 * Values of Settings.InterfaceType: no interface, Evolution installed, or non-Evolution installed.
 */
namespace ZalvoviaConnector.Classes
{
    public enum EvolutionInterface
    {
        NoInterface,
        EvolutionInstalled,
        NonEvolutionInstalled
    }
}
