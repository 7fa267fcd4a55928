using System;
using System.Collections.Generic;
using Algebra.Collections;

namespace Algebra.Statistics
{
     /// <summary>
     ///  Classe que implementa o algoritmo de Kolmogorov-Smirnov.<br></br>
     /// 
     /// Modificada a partir de uma rotina descrita em Numerical Recipes in C, The Art of Scientific Computing.
     /// Vetterling, W.T. Cambridge University Press, 1992, second edition, pg 623.
     /// 
     /// </summary>
 	public class KolmogorovSmirnov {
 
 	/// <summary>
 	/// Inicializa um novo teste de kolmogorov smirnov
 	/// </summary>
 	public KolmogorovSmirnov(){
	}


	/// <summary>
	/// Two-sample Kolmogorov-Smirnov test. Returns [D, probability]. Both collections are sorted in
	/// place, so callers see their order changed.
	/// </summary>
	public double[] DProb(NumberCollection Collection1, NumberCollection Collection2)
	{ 
		  Collection1.Sort() ;
		  Collection2.Sort() ;

		  int j1 = 0, j2 = 0;
		  double d1 = 0.0, d2 = 0.0, dinc = 0.0 ;
		  double fn1 = 0.0, fn2 = 0.0, dmax = 0.0 ;

		  double n1 = Collection1.Count ;
		  double n2 = Collection2.Count ;
		   
		  // Walks both sorted lists together, advancing whichever value is smaller, or both on a
		  // tie, and tracks the largest gap between the two empirical distribution functions. For
		  // example, {1,2} against {3,4} gives D = 1.
		  while (j1 < Collection1.Count && j2 < Collection2.Count) 
		   {
        
		 		if ((d1 = (double)Collection1[j1]) <= (d2 = (double)Collection2[j2])) fn1 = ++j1/n1;

		 		if (d2 <= d1) fn2 = ++j2/n2;

		 		if ((dinc = System.Math.Abs(fn2-fn1)) > dmax) dmax = dinc ;
		   }

        
		// computes the probability that the ks test D statistic between two distributions

		// should be larger than the one observed, d, for a sample size n1 and n2. Small values

		// means the distributions are significatvely different (prob = the significance level).
    
		double en = System.Math.Sqrt(n1*n2/(n1+n2)) ;

		// Effective sample size plus the small-sample correction. With n1 = n2 = 10, en ≈ 2.236,
		// so the factor is about 2.405.
		double probts = probks((en + 0.12 + 0.11/en)*dmax) ;
    
		double[] rl = new double[2] ; 
		rl[0] =  dmax ; 
		rl[1] =  probts ;     
    
		return rl ;
  }

	/// <summary>
	/// Sums the alternating series 2·Σ(-1)^(j-1)·exp(-2j²λ²). It stops when a term is tiny relative
	/// to the previous term or to the running sum, and returns 1 if 100 terms do not converge; that
	/// also happens at λ = 0.
	/// </summary>
	private static double probks (double alam)
		 {
		   double EPS1 = 0.001, EPS2 = 1.0e-8;
		   int j;
      
		   double a2 = -2.0*alam*alam, fac = 2.0, sum = 0.0, term, termbf = 0.0;
      
		   for (j = 1; j <= 100; j++) {
		    term = fac*System.Math.Exp(a2*j*j);
		    sum += term;
		    if (System.Math.Abs(term) <= EPS1*termbf || System.Math.Abs(term) <= EPS2*sum) {
		     return sum;
		    }
		    fac = -fac;
		    termbf = System.Math.Abs(term);
		   }
		   return 1.0;
		  }


		/// <summary>
		/// Calcula o algoritmo de Kolmogorov-Smirnov.<br></br>
		/// 
		/// Modificada a partir de uma rotina descrita em Numerical Recipes in C, The Art of Scientific Computing.
		/// Vetterling, W.T. Cambridge University Press, 1992, second edition, pg 623.
		/// </summary>
		/// <param name="Collection1">Coleção</param>
		/// <param name="Collection2">Coleção para realizar a comparação</param>
		/// <returns>Uma coleção de doubles com a informação do resultado do teste</returns>
		public static double Calculate(List<double> Collection1, List<double> Collection2)
			{ 
				Collection1.Sort() ;
				Collection2.Sort() ;
        
				int j1 = 0, j2 = 0;
				double d1 = 0.0, d2 = 0.0, dinc = 0.0 ;
				double fn1 = 0.0, fn2 = 0.0, dmax = 0.0 ;

				double n1 = Collection1.Count ;
				double n2 = Collection2.Count ;
        
				while (j1 < Collection1.Count && j2 < Collection2.Count) 
				{
          
					if ((d1 = (double)Collection1[j1]) <= (d2 = (double)Collection2[j2])) fn1 = ++j1/n1;

					if (d2 <= d1) fn2 = ++j2/n2;

					if ((dinc = System.Math.Abs(fn2-fn1)) > dmax) dmax = dinc ;
				}
        
				// computes the probability that the ks test D statistic between two distributions

				// should be larger than the one observed, d, for a sample size n1 and n2. Small values

				// means the distributions are significatvely different (prob = the significance level).

        
				double en = System.Math.Sqrt(n1*n2/(n1+n2)) ;

				double probs =  probks((en + 0.12 + 0.11/en)*dmax) ;
        
				return probs ;
			}
	}
}
