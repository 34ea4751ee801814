/// <summary>
/// A dot's place on the grid: x is the column, y the row. Rows are laid upwards, so the top dot is y + 1.
/// </summary>
[System.Serializable]
public struct Coordinator {
    public int x;
    public int y;

    public Coordinator(int x, int y)
    {
        this.x = x;
        this.y = y;
    }

    public Coordinator GetLeftDot()
    {
        return new Coordinator(x - 1, y);
    }
    public Coordinator GetRightDot()
    {
        return new Coordinator(x + 1, y);
    }
    public Coordinator GetTopDot()
    {
        return new Coordinator(x, y + 1);
    }
    public Coordinator GetBottomDot()
    {
        return new Coordinator(x, y - 1);
    }
}
