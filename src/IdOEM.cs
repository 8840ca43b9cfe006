/// <summary>OEM reçu du logiciel de contrôle (entier ; indice de SocketClient.imagesOem et de OEMManager.logosOem).</summary>
public enum IdOEM
{
    OEM_DEFAUT = 0,
    OEM_VALLATRA = 1
}
