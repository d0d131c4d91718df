/// <summary>
/// One riddle: its number, question and caption, answer, and the answer in the form the slots
/// are compared against.
/// </summary>
public class ObjPuzzle
{
	private int id;
	private string question;
	private string question1 = string.Empty;
	private string answer;
	private string answerUpper;
	private string explain;
	
	public ObjPuzzle(int id, string question, string answer)
	{
		this.id = id;
		this.question = question;
		this.answer = answer;
	}
	
	public int getId()
	{
		return id;
	}
	
	public void setQuestion(string question)
	{
		this.question = question;
	}
	
	public string getQuestion()
	{
		return question;
	}
	
	public void setQuestion1(string question1)
	{
		this.question1 = question1;
	}
	
	public string getQuestion1()
	{
		return question1;
	}
	
	public string getAnswer()
	{
		return answer;
	}
	
	public void setAnswerUpper(string answerUpper)
	{
		this.answerUpper = answerUpper;
	}
	
	public string getAnswerUpper()
	{
		return answerUpper;
	}
	
	public string getExplain()
	{
		return explain;
	}
}
