/*
 * Codes zero to two naming the application side of a pairing.
 */
namespace ch.AlraBex.Lantaria.Xnp.V2
{
    public enum PairingApplication
    {
        Server = 0,
        SystemManager = 1,
        Vision = 2
    }
}
