/// <summary>Limitation de licence (SocketClient.Limit) ; aucun membre n'est utilisé.</summary>
public class Limitation
{
}
