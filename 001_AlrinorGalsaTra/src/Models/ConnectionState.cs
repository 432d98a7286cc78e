/*
 * Connection states, separating a normal disconnect from one caused by an error.
 */
namespace Alrinor.GalsaTra.Models;

public enum ConnectionState
{
    DisconnectedOk,
    DisconnectedError,
    Connected
}
