/// <summary>
/// The inventory a slot belongs to, as SlotInfo.tipoInv holds it: 0 the hotbar, 1 the backpack.
/// </summary>
public enum TipoInventario {
	Jugador,
	Mochila
}
