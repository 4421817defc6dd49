/*
 * Defines the states that gameStatus moves through: paused, lost and playing.
 */
using UnityEngine;

public enum GameStatus
{
	Pause,
	Lost,
	Play
};
