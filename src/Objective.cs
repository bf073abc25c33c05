public class Objective
{
    public bool Done;
}

// Finish the checkpoint.
public class Completed : Objective
{
}

// Finish within the time limit.
public class FastTime : Objective
{
}

// Finish without damage.
public class NoDamage : Objective
{
}

// Deliver the ball sack.
public class BallSack : Objective
{
}
