/// <summary>Langue de l'interface ; la valeur est le code envoyé par le logiciel de contrôle (0 français, 1 anglais).</summary>
public enum Langue { FR = 0, EN = 1 }
