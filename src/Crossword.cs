using UnityEngine;

/// <summary>
/// The puzzle board: a grid of letters where ' ' marks an empty cell. Words go along rows and
/// columns and may cross where they share a letter.
/// </summary>
public class Crossword
{
    private char[,] _board;

    /// <summary>
    /// When set, words may also run right to left and bottom to top.
    /// </summary>
    public bool inRTL;

    public Crossword(int rows, int cols)
    {
        _board = new char[rows, cols];
        Reset();
    }

    public char this[int row, int col]
    {
        get { return _board[row, col]; }
        set { _board[row, col] = value; }
    }

    public char[,] GetBoard
    {
        get { return _board; }
    }

    public void Reset()
    {
        for (int i = 0; i < _board.GetLength(0); i++)
        {
            for (int j = 0; j < _board.GetLength(1); j++)
            {
                _board[i, j] = ' ';
            }
        }
    }

    /// <summary>
    /// Lays the word at a random place where every cell is empty or holds the same letter, trying
    /// every start and direction from there. Returns -1 and writes nothing when it fits nowhere,
    /// else the number of letters it shares with words already there.
    /// </summary>
    public int AddWord(string word)
    {
        // Right, down, then with inRTL left and up.
        int[] rowStep = { 0, 1, 0, -1 };
        int[] colStep = { 1, 0, -1, 0 };
        int directions = inRTL ? 4 : 2;
        int cols = _board.GetLength(1);
        int places = _board.Length * directions;
        int first = Random.Range(0, places);

        for (int n = 0; n < places; n++)
        {
            int place = (first + n) % places;
            int dir = place % directions;
            int row = place / directions / cols;
            int col = place / directions % cols;
            int shared = Fit(word, row, col, rowStep[dir], colStep[dir]);

            if (shared >= 0)
            {
                for (int i = 0; i < word.Length; i++)
                {
                    _board[row + i * rowStep[dir], col + i * colStep[dir]] = word[i];
                }
                return shared;
            }
        }
        return -1;
    }

    /// <summary>
    /// The number of letters the word would share there, or -1 where it leaves the board or meets
    /// a different letter.
    /// </summary>
    private int Fit(string word, int row, int col, int rowStep, int colStep)
    {
        int lastRow = row + (word.Length - 1) * rowStep;
        int lastCol = col + (word.Length - 1) * colStep;
        if (lastRow < 0 || lastRow >= _board.GetLength(0) || lastCol < 0 || lastCol >= _board.GetLength(1))
        {
            return -1;
        }

        int shared = 0;
        for (int i = 0; i < word.Length; i++)
        {
            char cell = _board[row + i * rowStep, col + i * colStep];
            if (cell == word[i])
            {
                shared++;
            }
            else if (cell != ' ')
            {
                return -1;
            }
        }
        return shared;
    }
}
