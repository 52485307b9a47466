/*
 * Declares three kinds of NPC inside a namespace of their own.
 */
namespace NpcTypes {

	public enum NpcType {
		Pedestrian,
		Police,
		Bandit
	}
}
