/*
 * Pairs a bet button with a quantity and an optional index, which defaults to zero.
 */
using UnityEngine;

public struct MTKCart {
	public MatkaBetButtonScript Button;
	public int Qty, Index;
	public MTKCart(MatkaBetButtonScript Button, int Qty, int Index = 0)
	{
		this.Button = Button;
		this.Qty = Qty;
        this.Index = Index;
	}
}
