public partial class MinigameBaiaoDeDois
{
	/// <summary>
	/// Setting Score also rewrites labelScore, so the field and the label always match.
	/// </summary>
	int Score
	{
		get { return score; }
		set
		{
			score = value;
			labelScore.text = score.ToString();
		}
	}
}
