/*
 * Serializable data holder: an id, three strings and a map position.
 */
using System;
using UnityEngine;

[Serializable]
public class Comida
{
	public int id;
	public string nome;
	public string descricao;
	public string nomeEstado;
	public Vector2 mapPosition;
}
